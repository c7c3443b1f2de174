/*
 * Slides a crack up and down between its start height and three units above it, at a speed scaled
 * by 0.5 to 1.5, reversing whenever the clamp pins it to either end.
 */
using UnityEngine;

public class MovingCrack : MonoBehaviour {
	
	public float speed;
	
	private float startPosition;
	
	public virtual void  Start (){
		speed *= 0.5f+Random.value;
		startPosition = this.rigidbody.position.y;
	}
	
	public virtual void  Update (){
		this.rigidbody.position = this.rigidbody.position + new Vector3(0, speed, 0) * Time.deltaTime;
		
		Vector3 position = this.rigidbody.position;
		position.y = Mathf.Clamp(this.rigidbody.position.y, startPosition, startPosition+3);
		this.rigidbody.position = position;
		
		if(this.rigidbody.position.y == startPosition+3 && speed > 0) speed *= -1;
		if(this.rigidbody.position.y == startPosition && speed < 0) speed *= -1;
	}
}
