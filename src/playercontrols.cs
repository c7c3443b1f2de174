using UnityEngine;
using System.Collections;

/// <summary>
/// The runner: runs right at speed, jumps on "W" and slides on "S", or on a touch of the up and
/// down arrows, and loses a life on each hit.
/// </summary>
public class playercontrols : MonoBehaviour {

	public static int playerLives;
	public static int playerMaxLives;

	public float speed = 8;
	public float jumpSpeed = 12;
	public float slideTime = 0.8f;
	public float deathY = -10;
	public Transform standing;
	public Transform sliding;
	public Texture2D[] runTextures = new Texture2D[2];
	public Texture2D jumpTexture;
	public float runFrameTime = 0.1f;

	private bool slidingOn;
	private bool dead;

	public virtual void Awake () {
		// Every game starts with three lives; LifeHearts adds the shop's extra heart.
		playerMaxLives = 3;
		playerLives = 3;
	}

	public virtual void Start () {
		// The camera keeps pace with the runner.
		((cameravelocity)GameObject.Find("Main Camera").GetComponent(typeof(cameravelocity))).receiveSpeed(speed);
	}

	public virtual void Update () {
		Vector3 velocity = rigidbody.velocity;
		velocity.x = speed;

		// Standing when ground is within 0.1 below the feet, as the blobs check it.
		RaycastHit hit;
		bool grounded = Physics.Raycast(transform.position - new Vector3(0, 0.9f, 0), new Vector3(0, -1, 0), out hit) && hit.distance < 0.1f;

		string touched = "";
		if (Input.touchCount > 0 && UICamera.hoveredObject != null) touched = UICamera.hoveredObject.name;
		if ((Input.GetKeyDown("w") || touched == "up") && grounded) velocity.y = jumpSpeed;
		if ((Input.GetKeyDown("s") || touched == "down") && !slidingOn) StartCoroutine(Slide());
		rigidbody.velocity = velocity;

		if (grounded) standing.renderer.material.mainTexture = runTextures[(int)(Time.time / runFrameTime) % runTextures.Length];
		else standing.renderer.material.mainTexture = jumpTexture;

		// Fallen into a gap.
		if (transform.position.y < deathY) Die();
	}

	/// <summary>
	/// Shows the sliding sprite and halves the collider from the feet up, so what would hit a
	/// standing player's head passes over.
	/// </summary>
	public virtual IEnumerator Slide () {
		slidingOn = true;
		BoxCollider box = (BoxCollider)GetComponent(typeof(BoxCollider));
		Vector3 size = box.size;
		Vector3 center = box.center;
		standing.gameObject.SetActive(false);
		sliding.gameObject.SetActive(true);
		box.size = new Vector3(size.x, size.y / 2, size.z);
		box.center = center - new Vector3(0, size.y / 4, 0);
		yield return new WaitForSeconds(slideTime);
		box.size = size;
		box.center = center;
		sliding.gameObject.SetActive(false);
		standing.gameObject.SetActive(true);
		slidingOn = false;
	}

	public virtual void Hit () {
		if (Cheats.invulnerable) return;
		playerLives--;
		if (playerLives <= 0) Die();
	}

	public virtual void Heal () {
		if (playerLives < playerMaxLives) playerLives++;
	}

	/// <summary>
	/// Shows the game over and resets the music; score.cs ends the run once the player is gone.
	/// </summary>
	public virtual void Die () {
		if (dead) return;
		dead = true;
		((flasher)GameObject.Find("flasher").GetComponent(typeof(flasher))).gameOverFlash();
		((gameovermenu)GameObject.Find("gameovermenu").GetComponent(typeof(gameovermenu))).ResetMusic();
		Destroy(gameObject);
	}
}
