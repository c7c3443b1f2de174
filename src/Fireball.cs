/*
 * A fireball that removes itself after 10 seconds, or earlier when it touches the "SkeletonStatus"
 * collider, which also reports a hit to the BossDeath on that collider's parent, or an object
 * named "Shield".
 */
using UnityEngine;
using System.Collections;

public class Fireball : MonoBehaviour {
	bool touched;
	public float speed = 4;
	Transform player;
	public GameObject particles;

	public IEnumerator Start () {
		if (GameObject.Find ("Player")) {
			player = GameObject.Find ("Player").transform;
		}
		yield return new WaitForSeconds (10);
		Destroy (this.gameObject);
	}

	public void OnTriggerEnter (Collider collider) {
		if (collider.gameObject.name == "SkeletonStatus") {
			collider.transform.parent.GetComponent<BossDeath>().Hit ();
			Delete ();
		}
		else if (collider.gameObject.name == "Shield") {
			Delete();
		}
	}
	
	/// <summary>
	/// Destroy only takes effect at the end of the frame, so the transform position is still valid
	/// for placing the particles.
	/// </summary>
	public void Delete () {
		Destroy (this.gameObject);
		Instantiate (particles, transform.position, Quaternion.identity);
	}
}
