/*
 * A boss fireball that travels right at a fixed speed while easing its height toward a target,
 * which starts as the player. Hitting the player damages it. Touching an object tagged Fireball
 * retargets it to the boss at speed 17, or removes it if no boss exists. It expires after 10
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class FireballBoss : MonoBehaviour {
	bool touched;
	public float speed = 7;
	Transform player;
	public GameObject particles;
	public Transform target;

	public IEnumerator Start () {
		if (GameObject.Find ("Player")) {
			player = GameObject.Find ("Player").transform;
		}
		target = player;
		yield return new WaitForSeconds (10);
		Destroy (this.gameObject);
	}

	public void OnTriggerEnter (Collider collider) {
		if (collider.gameObject.tag == "Player") {
			player.GetComponent<playercontrols>().Hit ();
			Delete ();
		}
		else if (collider.gameObject.tag == "Fireball") {
			if (GameObject.FindWithTag ("Boss")) {
				target = GameObject.FindWithTag ("Boss").transform;
				speed = 17;
			}
			else {
				Delete ();
			}
		}
		else if (collider.gameObject.tag == "Boss") {
			// Boss contact is ignored while the fireball still targets the player, so only a
			// redirected fireball damages the boss.
			if(target != player) {
				collider.gameObject.GetComponent<BossEye>().Hit();
				Delete ();
			}
		}
	}
	
	public void Delete () {
		Instantiate (particles, transform.position, Quaternion.identity);
		Destroy (this.gameObject);
	}

	public void Update () {
		if (target) {
			float targetYPosition = target.position.y;
			Vector3 newPosition = transform.position;
			newPosition.x = transform.position.x + speed * Time.deltaTime;
			transform.position = newPosition;
			newPosition = transform.position;
			// Lerp with 0.07 closes 7% of the vertical gap each frame: from y=0 with the target at
			// 10, y becomes 0.7, then 1.351.
			newPosition.y = Mathf.Lerp (transform.position.y, targetYPosition, 0.07f);
			transform.position = newPosition;
		}
	}
}
