/*
 * Makes a torch flame flicker by giving it a random width between 0.04 and 0.06, copied to its
 * depth, every 0.1 to 0.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class TorchFlame : MonoBehaviour {

	public virtual void  Start (){
		StartCoroutine(Flicker());
	}
	
	public virtual IEnumerator  Flicker (){
		while(true){
			Vector3 scale = transform.localScale;
			scale.x = 0.04f+Random.value*0.02f;
			transform.localScale = scale;
			scale = transform.localScale;
			scale.z = transform.localScale.x;
			transform.localScale = scale;
			
			yield return new WaitForSeconds(Random.value*0.4f+0.1f);
		}
	}
}
