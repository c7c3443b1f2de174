/*
 * A bouncing enemy. Each frame a short downward ray looks for ground, and when it is within 0.1
 * units the blob is launched upward, plays a splash and shows its first texture. Once it is
 * falling it shows the second texture. It damages the player by landing on it or touching it.
 */
using UnityEngine;

public class JumpingBlob : MonoBehaviour {
	public Transform textureObj;
	public Texture2D[] textures;
	public AudioClip audioSplash;
	bool madeDamage;

	public JumpingBlob () {
		textures = new Texture2D[2];
	}

	public void Start () {
	}

	public void Update () {
		RaycastHit hit = new RaycastHit ();
		if (Physics.Raycast (transform.position - new Vector3(0,0.9f,0), new Vector3(0, -0.5f, 0), out hit)) {
			if (hit.distance < 0.1f) {
				GetComponent<Rigidbody>().velocity = new Vector3(0, 16, 0);
				audio.PlayOneShot (audioSplash, 1);
				textureObj.renderer.material.mainTexture = textures [0];
				// madeDamage is shared by both damage paths, so a blob hurts the player at most
				// once.
				if (hit.rigidbody && hit.rigidbody.tag == "Player" && !madeDamage) {
					madeDamage = true;
					GameObject.Find ("Player").GetComponent<playercontrols>().Hit ();
				}
			}
			if (GetComponent<Rigidbody>().velocity.y < 0){
				textureObj.renderer.material.mainTexture = textures [1];
			}
		}
	}

	public void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "Player" && !madeDamage) {
			madeDamage = true;
			GameObject.Find ("Player").GetComponent<playercontrols>().Hit ();
		}
	}
}
