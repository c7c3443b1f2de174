/*
 * On player contact, raises the maximum lives by one, refills lives to that new maximum, plays a
 * sound and removes itself.
 */
using UnityEngine;

public class HeartContainer : MonoBehaviour {
	public AudioClip sound;

	public void OnTriggerEnter(Collider collider){
		if (collider.gameObject.tag == "Player") {
			playercontrols.playerMaxLives++;
			playercontrols.playerLives = playercontrols.playerMaxLives;
			AudioSource.PlayClipAtPoint(sound, transform.position, 100);
			Destroy (this.gameObject);
		}
	}
}
