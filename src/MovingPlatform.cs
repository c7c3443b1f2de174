/*
 * Slides a platform back and forth between its start x and three units to the right, at a speed
 * scaled by 0.5 to 1.5, reversing whenever the clamp pins it to either end.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {

	public float speed;
	
	private float startPosition;
	
	public virtual void  Start (){
		speed *= 0.5f+Random.value;
		startPosition = this.rigidbody.position.x;
	}
	
	public virtual void  Update (){
		this.rigidbody.position = this.rigidbody.position + new Vector3(speed, 0, 0) * Time.deltaTime;
		
		Vector3 position = this.rigidbody.position;
		position.x = Mathf.Clamp(this.rigidbody.position.x, startPosition, startPosition+3);
		this.rigidbody.position = position;
		
		if(this.rigidbody.position.x == startPosition+3 && speed > 0) speed *= -1;
		if(this.rigidbody.position.x == startPosition && speed < 0) speed *= -1;
	}
}
