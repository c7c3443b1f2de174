/*
 * Grows from zero size to full size, then hovers at a set x offset from the player while bobbing
 * between minY and maxY and shooting fireballs until its lives run out. Start sets the spawner's
 * bossMode to 12 and runs the grow-in loop. It then starts ComeCloser and, one second later,
 * SpawnFireballs. Hit counts down live and flashes red. Die clears shootingOn to end the fire
 * loop, shrinks the object, sets bossMode to 13, adds score and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class BossEye : MonoBehaviour {
	public float minY;
	public float maxY;
	public float beforePlayerPosition;
	public float speed;
	public Transform spawnObj;
	public GameObject fireball;
	public AudioClip audioHit;
	public AudioClip audioDie;
	public float spawnWaitTime;
	public Texture2D[] textures = new Texture2D[2];
	public int live = 7;
	private bool shootingOn = true;
	private Transform player;

	public void Awake(){
		// Zero scale hides the eye until the growth loop in Start brings it up.
		transform.localScale = new Vector3(0, 0, 0);
     }
	
	public IEnumerator Start () {
		transform.parent = null;
		platformspawner platform = (platformspawner)GameObject.Find("platformspawner").GetComponent(typeof(platformspawner));
		platform.bossMode = 12;
		if(GameObject.Find("Player")) player = GameObject.Find("Player").transform;
		StartCoroutine(MoveUpDown());
		while (true){
			// Scale grows by one unit per second, and only x and y are clamped to 1, so the loop
			// ends after about one second while z keeps the unclamped value.
			transform.localScale += new Vector3(1,1,1)*Time.deltaTime;
			Vector3 scale = transform.localScale;
			scale.x = Mathf.Clamp(transform.localScale.x,0,1);
			transform.localScale = scale;
			scale = transform.localScale;
			scale.y = Mathf.Clamp(transform.localScale.y,0,1);
			transform.localScale = scale;
			// The exact comparison works because the clamp returns exactly 1 once growth passes
			// it.
			if(transform.localScale.x == 1) break;
			yield return null;
		}
		StartCoroutine(((InGameHelp)GameObject.Find("HelpDown").GetComponent(typeof(InGameHelp))).ShowTip("USE THE WAND TO\nRETURN THE SPELLS!"));
		StartCoroutine(ComeCloser());
		yield return new WaitForSeconds(1);
		StartCoroutine(SpawnFireballs());
	}
	
	public void Update () {
		float newPos = 0;
		// With no Player object the target offset is taken from world x 0.
		if(player) newPos = player.position.x + beforePlayerPosition;
		Vector3 tempPos = transform.position;
		// A lerp factor of 1 returns newPos itself, so the eye snaps to the target x every frame.
		tempPos.x = Mathf.Lerp(transform.position.x, newPos, 1);
		transform.position = tempPos;
	}
	
	public IEnumerator MoveUpDown(){
		while (true){
			rigidbody.MovePosition(rigidbody.position + new Vector3(0,speed,0) * Time.deltaTime);
			Vector3 clampedPos = rigidbody.position;
			clampedPos.y = Mathf.Clamp(rigidbody.position.y, minY, maxY);
			rigidbody.position = clampedPos;
			// The clamp leaves y exactly on a bound, so the equality test reverses the direction
			// there.
			if(rigidbody.position.y == maxY || rigidbody.position.y == minY) speed *= -1;
			yield return null;
		}
	}
	
	public IEnumerator SpawnFireballs(){
		while(shootingOn){
		Instantiate(fireball, spawnObj.position, Quaternion.identity);
		StartCoroutine(ChangeTexture());
		// The extra 0.001 keeps the wait above zero when spawnWaitTime is 0.
		yield return new WaitForSeconds(0.001f+spawnWaitTime);
		}
	}
	
	public void Hit(){
		audio.PlayOneShot(audioHit);
		live--;
		StartCoroutine(GetRed());
		// Uses == so only the hit that ends the last life starts Die.
		if(live == 0)
		StartCoroutine(Die());
	}
	
	public IEnumerator Die(){
		shootingOn = false;
		audio.PlayOneShot(audioDie);
		while (true){
			transform.localScale -= new Vector3(1,1,1)*Time.deltaTime;
			// Only x is tested; the shrink runs at one unit per second, so from full size it takes
			// about one second.
			if(transform.localScale.x <= 0) break;
			yield return null;
		}
		platformspawner platform = (platformspawner)GameObject.Find("platformspawner").GetComponent(typeof(platformspawner));
		platform.bossMode = 13;
		score.scoreCounter += 8000;
		Destroy (gameObject);
	}
	
	public IEnumerator ChangeTexture(){
		transform.FindChild("texture").renderer.material.mainTexture = textures[1];
		yield return new WaitForSeconds(0.35f);
		transform.FindChild("texture").renderer.material.mainTexture = textures[0];
	}
	
	public IEnumerator ComeCloser(){
		while (true){
			yield return new WaitForSeconds(7);
			// Every 7 seconds the offset drops by 0.45 and is clamped to 3–11; starting from 11 it
			// reaches 3 after 18 steps, about 126 seconds.
			beforePlayerPosition -= 0.45f;
			beforePlayerPosition = Mathf.Clamp(beforePlayerPosition, 3, 11);
		}
	}
	
	public IEnumerator GetRed(){
		// Flashes red for 0.2 seconds per hit.
		transform.FindChild("texture").renderer.material.color = Color.red;
		yield return new WaitForSeconds(0.2f);
		transform.FindChild("texture").renderer.material.color = Color.white;
	}
}
