/*
 * Damages the player on contact. With coolDown off, a hit box is single use: after its first
 * contact it returns to the "Enemys" pool if tagged Bone, and is otherwise destroyed. With
 * coolDown on, it stays, and damage is skipped for 0.75 seconds after each contact.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class HitBox : MonoBehaviour {
	public bool coolDown;
	bool coolDownOver;

	public HitBox () {
		// Starting as true lets the very first contact deal damage.
		coolDownOver = true;
	}
	
	public void OnTriggerEnter (Collider collider) {
		if (collider.gameObject.tag == "Player") {
			if (coolDownOver) {
				GameObject.Find ("Player").GetComponent<playercontrols> ().Hit ();
			}
			if (!coolDown) {
				if (transform.tag == "Bone") {
					PoolManager.Pools["Enemys"].Despawn(transform);
				}
				else {
					Destroy (this.gameObject);
				}
			}
			else {
				StartCoroutine (CoolObjectDown());
			}
		}
	}
	
	public IEnumerator CoolObjectDown () {
		coolDownOver = false;
		yield return new WaitForSeconds(0.75f);
		coolDownOver = true;
	}
}
