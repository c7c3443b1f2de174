/*
 * An enemy that slides left through its rigidbody at a speed picked once between 2 and 7 units per
 * second, and damages the player at most once.
 */
using UnityEngine;

public class Ghost : MonoBehaviour {
	bool madeDamage;
	float randomSpeed;

	public void Start () {
		randomSpeed = Random.value * 5;
	}
	
	public void Update () {
		GetComponent<Rigidbody>().MovePosition (GetComponent<Rigidbody>().position - new Vector3(2 + randomSpeed ,0,0) * Time.deltaTime);
	}

	public void OnTriggerEnter(Collider collider){
		if (collider.gameObject.tag == "Player" && !madeDamage) {
			madeDamage = true;
			GameObject.Find ("Player").GetComponent<playercontrols> ().Hit ();
		}
	}
}
