/*
 * Exists only when the pipe has been bought, and follows the player's pose each frame. It picks a
 * local offset for running, jumping, other standing frames or sliding, going by the standing
 * sprite's texture name or whether the sliding sprite is active. It hides itself when neither pose
 * is active.
 */
using UnityEngine;

public class Pipe : MonoBehaviour {

	private Vector3 normalPosition = new Vector3(0.35f, -0.2f, -0.1f);
	private Vector3 normalPosition_2 = new Vector3(0.35f, -0.26f, -0.1f);
	private Vector3 normalPositionJump = new Vector3(0.35f, -0.075f, -0.1f);
	private Vector3 slidingPosition = new Vector3(0.22f, -0.34f, -0.1f);

	public Transform standing;
	public Transform sliding;
	
	public virtual void  Awake (){
		if(!Shop.pipe) Destroy(this.gameObject);
	}
	
	public virtual void  LateUpdate (){
		if(standing.active){
			if(standing.renderer.material.mainTexture.name == "run0_new")
				transform.localPosition = normalPosition;
			else if(standing.renderer.material.mainTexture.name == "jump0_new")
				transform.localPosition = normalPositionJump;
			else
				transform.localPosition = normalPosition_2;
		}
		else if(sliding.active) transform.localPosition = slidingPosition;
		else this.gameObject.SetActive(false);
	}
}
