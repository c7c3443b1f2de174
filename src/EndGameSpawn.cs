/*
 * Once enabled, looks up the player and then spawns a fireball 13 units to its right every 5
 * seconds; if no player was found, the loop keeps running but spawns nothing.
 */
using UnityEngine;
using System.Collections;

public class EndGameSpawn : MonoBehaviour {
	Transform player;
	public GameObject fireball;

	public void OnEnable () {
		if (GameObject.Find ("Player")) {
			player = GameObject.Find ("Player").transform;
		}
		StartCoroutine(Spawn());
	}
	
	public IEnumerator Spawn () {
		while (true) {
			if (player) {
				Instantiate (fireball, player.position + new Vector3(13, 0, 0), Quaternion.identity);
			}
			yield return new WaitForSeconds (5);
		}
	}
}
