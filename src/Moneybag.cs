/*
 * A pooled treasure pickup that goes back to the Treasures pool after five seconds or when the
 * player touches it. A touch adds points times the score multiplier and, for money, one gold to
 * the saved total.
 */
using UnityEngine;
using System.Collections;

public class Moneybag : MonoBehaviour {

	public bool money;
	public int points;
	public AudioClip sound;

	public virtual IEnumerator OnSpawned () 
	{
		yield return new WaitForSeconds(5);
		PathologicalGames.PoolManager.Pools["Treasures"].Despawn(transform);
	}
	
	public virtual void OnTriggerEnter (Collider collider)
	{
		if(collider.gameObject.tag == "Player"){
			score.scoreCounter += points*score.multiplyer;
			
			if(money){
				int gold = PlayerPrefs.GetInt("money")+1;
				PlayerPrefs.SetInt("money", gold);
			}
			
			AudioSource.PlayClipAtPoint(sound, transform.position, 100);
			
			PathologicalGames.PoolManager.Pools["Treasures"].Despawn(transform);
		}
	}
}
