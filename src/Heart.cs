/*
 * A pooled pickup that heals the player on contact and returns itself to the "Treasures" pool,
 * either when collected or 5 seconds after each spawn.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
public class Heart : MonoBehaviour {
	public AudioClip sound;

	public IEnumerator OnSpawned () {
		yield return new WaitForSeconds(5);
		PoolManager.Pools["Treasures"].Despawn(transform);
	}

	public void OnTriggerEnter(Collider collider){
		if (collider.gameObject.tag == "Player") {
			GameObject.Find ("Player").GetComponent<playercontrols> ().Heal ();
			AudioSource.PlayClipAtPoint(sound, transform.position, 100);
			PoolManager.Pools["Treasures"].Despawn(transform);
		}
	}
}
