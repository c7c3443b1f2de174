/*
 * A harder bouncing enemy. Its start height is shifted by a random amount between -1 and +2. It
 * bounces up at 15 units per second whenever a downward ray finds ground within 0.1 units, and it
 * damages the player at most once.
 */
using UnityEngine;

public class JumpingBlobHard : MonoBehaviour {
	bool madeDamage;
	public AudioClip audioSplash;

	public void Start () {
		float yPosition = GetComponent<Rigidbody>().position.y + (Random.value * 3 - 1);
		Vector3 startPosition = GetComponent<Rigidbody>().position;
		startPosition.y = yPosition;
		GetComponent<Rigidbody>().position = startPosition;
	}

	public void Update () {
		RaycastHit hit = new RaycastHit ();
		if (Physics.Raycast (transform.position - new Vector3(0,0.9f,0), new Vector3(0, -0.5f, 0), out hit)) {
			if (hit.distance < 0.1f) {
				GetComponent<Rigidbody>().velocity = new Vector3(0, 15, 0);
				audio.PlayOneShot (audioSplash, 1);
				if (hit.rigidbody && hit.rigidbody.tag == "Player" && !madeDamage) {
					madeDamage = true;
					GameObject.Find ("Player").GetComponent<playercontrols>().Hit ();
				}
			}
		}
		// Whenever vertical velocity is zero or negative it is forced to -30, so the blob drops at
		// once from the top of each bounce and falls twice as fast as it rose.
		if (GetComponent<Rigidbody>().velocity.y <= 0){
			int fallingSpeed = -30;
			Vector3 fallingVelocity = GetComponent<Rigidbody>().velocity;
			fallingVelocity.y = fallingSpeed;
			GetComponent<Rigidbody>().velocity = fallingVelocity;
		}
	}

	public void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "Player" && !madeDamage) {
			madeDamage = true;
			GameObject.Find ("Player").GetComponent<playercontrols>().Hit ();
		}
	}
}
