/*
 * Moves a lizard enemy left at a slightly randomised speed once the player comes within a set
 * horizontal distance. On touching the player it hits the player, leaves a particle effect and
 * destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Lizard : MonoBehaviour {

	public float speed;
	public float playerDistanceX;
	
	public GameObject particleEffect;
	
	private Transform player;
	
	// Use this for initialization
	public virtual void  Start () {
		if(GameObject.Find("Player")) player = GameObject.Find("Player").transform;
		speed += Random.value*2;
		
		StartCoroutine(Move());
	}
	
	public virtual IEnumerator  Move (){
		while(true){
			if(player){
				float distance = transform.position.x - player.transform.position.x;
				
				// Distance is positive while the lizard is to the right of the player, and
				// movement starts once it drops to playerDistanceX.
				if(distance <= playerDistanceX) break;
			}
			
			yield return null;
		}
		
		while(true){
			this.rigidbody.MovePosition(this.rigidbody.position - new Vector3(speed, 0, 0) * Time.deltaTime);
			
			yield return null;
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider collider  ){
		if(collider.gameObject.tag == "Player"){
			player.GetComponent<playercontrols>().Hit();
			
			Instantiate(particleEffect, transform.position+new Vector3(2, 0, 0), Quaternion.identity);
			
			Destroy(gameObject);
		}
	}
}
