using UnityEngine;

public class RotateTexture : MonoBehaviour {

	private float speed;

	// Use this for initialization
	public virtual void  Start (){
		// Spin speed between 1.5 and 2.5, scaled by 100 degrees per second, in the reverse
		// direction.
		speed = Random.value+1.5f;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		transform.Rotate(Vector3.up * Time.deltaTime * speed * -100);
	}
}
