/*
 * Touching this object as Player sends addMultiplyer to the GUI/score object and removes the
 * pickup. If the player passes more than 3 units to its right without grabbing it, lostMultiplyer
 * is sent once instead.
 */
using System.Collections;

[System.Serializable]
public class pickup : UnityEngine.MonoBehaviour {
	public UnityEngine.Texture txtr1;
	public UnityEngine.Texture txtr2;
	public UnityEngine.Texture txtr3;
	public UnityEngine.Texture txtr4;
	public UnityEngine.Texture txtr5;
	public UnityEngine.Texture txtr6;
	public UnityEngine.Texture txtr7;
	public UnityEngine.Texture txtr8;
	public UnityEngine.AudioClip pickupSound;
	public UnityEngine.AudioClip lostSound;
	private float counter;
	private UnityEngine.GameObject player;
	private UnityEngine.GameObject scoreGUI;
	private bool lostMultiplyer;
	private bool grabbedPickup;

	public virtual void Start () {
		player = UnityEngine.GameObject.Find("Player");
		scoreGUI = UnityEngine.GameObject.Find("GUI/score");
	}
	
	public virtual void Update () {
		if (player != null) {
			// The two flags limit the lost message to a single send and block it after a grab.
			if (player.transform.position.x > transform.position.x + 3 && lostMultiplyer == false && grabbedPickup == false) {
				scoreGUI.SendMessage("lostMultiplyer", UnityEngine.SendMessageOptions.DontRequireReceiver);
				audio.PlayOneShot(lostSound);
				lostMultiplyer = true;
			}
		}
	}
	
	public virtual void OnTriggerEnter (UnityEngine.Collider other) {
		if (other.tag == "Player" && grabbedPickup == false) {
			grabbedPickup = true;
			StartCoroutine_Auto(getMultiplyer());
		}
	}

	public virtual System.Collections.IEnumerator getMultiplyer () {
		scoreGUI.SendMessage("addMultiplyer", UnityEngine.SendMessageOptions.DontRequireReceiver);
		audio.PlayOneShot(pickupSound);
		// The renderer is hidden at once but Destroy waits 0.25 s, leaving the object and its
		// audio source in place while the pickup sound starts.
		renderer.enabled = false;
		yield return new UnityEngine.WaitForSeconds(0.25f);
		UnityEngine.Object.Destroy(this.gameObject);
	}

}
