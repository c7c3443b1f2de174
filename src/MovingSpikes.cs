/*
 * Raises spikes by moveY and drops them back to their start height in an endless loop, holding
 * each position for waitTime.
 */
using UnityEngine;
using System.Collections;

public class MovingSpikes : MonoBehaviour {

	public float waitTime;
	public float moveY;
	
	private float startPositionY;
	
	public virtual void  Start (){
		startPositionY = this.transform.localPosition.y;
		StartCoroutine(MoveUpDown());
		
		// The coroutine has already reached its first wait, so the first raised hold uses the
		// unscaled time; later holds are up to 30 percent longer.
		waitTime *= 1+Random.value*0.3f;
	}
	
	public virtual IEnumerator  MoveUpDown (){
		while(true){
			Vector3 position = transform.localPosition;
			position.y = transform.localPosition.y + moveY;
			transform.localPosition = position;
			yield return new WaitForSeconds(waitTime);
			
			position = transform.localPosition;
			position.y = startPositionY;
			transform.localPosition = position;
			yield return new WaitForSeconds(0.001f+waitTime);
		}
	}
}
