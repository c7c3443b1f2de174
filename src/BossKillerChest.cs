/*
 * A chest boss hops along the ground and sweeps back and forth relative to the camera while
 * dropping loot bags, and it hurts the player on contact. Start sets bossMode to 2 and waits until
 * the chest is no more than 4 units ahead of the camera. It then takes that offset as its position
 * and starts the animation, timer, sweep and loot coroutines. BossChestTimer clears moveX, which
 * ends both MoveForBack and StartAnimation, sets bossMode to 4, and three seconds later adds score
 * and destroys the chest.
 */
using UnityEngine;
using System.Collections;

public class BossKillerChest : MonoBehaviour {
public float speedX;
private float beforePlayerPos = 11;
public float bossDuration;
public GameObject lootBag;
public Transform textureObj;
public Texture2D[] texture = new Texture2D[3];
public AudioClip roarSound;

private Transform player;
private Transform mainCam;
private bool coolDown;
private float extraHeight = 0;
private bool moveX = true;

	public IEnumerator Start () {
		transform.parent = null;
		mainCam = Camera.main.transform;
		platformspawner platform = (platformspawner)GameObject.Find("platformspawner").GetComponent(typeof(platformspawner));
		platform.bossMode = 2;
		if(GameObject.Find("Player")) player = GameObject.Find("Player").transform;
		
		while(transform.position.x - mainCam.position.x > 4){
		yield return null;
		}
		// Taking the real offset at this moment keeps the chest from jumping when MoveForBack
		// starts placing it relative to the camera.
		beforePlayerPos = transform.position.x - mainCam.position.x;
		StartCoroutine(StartAnimation());
		StartCoroutine(BossChestTimer());
		StartCoroutine(MoveForBack());
		StartCoroutine(DropLoot());
	}
	
	public void Update () {
		RaycastHit hit;
		Vector3 velocity;
		// The ray starts 1.1 below the pivot and points down; a hit closer than 0.1 counts as
		// landing, and pickup colliders are skipped so loot under the chest does not bounce it.
		if(Physics.Raycast(transform.position-new Vector3(0, 1.1f, 0), new Vector3(0, -0.5f, 0), out hit)){
			if(hit.distance < 0.1 && hit.transform.tag != "pickup"){
			velocity = rigidbody.velocity;
			// Each landing raises extraHeight by 0.5 and wraps it at 3.5, so jumps run 10, 10.5 …
			// 13 and then restart, plus up to 1.5 random; after the timer sets -4.5 the first
			// jumps are weaker.
			velocity.y = 10 + extraHeight + Random.value*1.5f;
			rigidbody.velocity = velocity;
			extraHeight += 0.5f;
				if(extraHeight == 3.5) extraHeight = 0;
			}
		}
	}
	
	public IEnumerator MoveForBack () {
		while(moveX){
			beforePlayerPos += speedX * Time.deltaTime;
			beforePlayerPos = Mathf.Clamp(beforePlayerPos,-11, 11);
			// beforePlayerPos itself is clamped, so a long frame past ±11 turns it once and the
			// next step brings it back.
			if (beforePlayerPos == -11 || beforePlayerPos == 11) speedX *= -1;
			float newPos = mainCam.position.x + beforePlayerPos;
			// A lerp factor of 1 snaps straight to newPos.
			float smoothPos = Mathf.Lerp(transform.position.x, newPos, 1);
			Vector3 tempPos = transform.position;
			tempPos.x = smoothPos;
			transform.position = tempPos; 
			yield return null;
		}
	}
	
	public void OnCollisionEnter(Collision collision) {
		// The coolDown flag allows at most one Hit on the player per 0.75 seconds.
		if(collision.gameObject.tag == "Player" && !coolDown){
		coolDown = true;
		StartCoroutine(CoolDown());
		playercontrols playerControls = (playercontrols)player.GetComponent(typeof(playercontrols));
		playerControls.Hit();
		}
	}
	public IEnumerator CoolDown(){
		yield return new WaitForSeconds(0.75f);
		coolDown = false;
	}
	
	public IEnumerator BossChestTimer(){
		yield return new WaitForSeconds(bossDuration);
		extraHeight = -4.5f;
		speedX = 0;
		moveX = false;
		platformspawner platform = (platformspawner)GameObject.Find("platformspawner").GetComponent(typeof(platformspawner));
		platform.bossMode = 4;
		yield return new WaitForSeconds(3);
		score.scoreCounter += 2000;
		Destroy(gameObject);
	}
	
	public IEnumerator DropLoot(){
		while (true){
			yield return new WaitForSeconds(0.8f);
			// A loot bag comes from the Treasures pool every 0.8 seconds, just below the chest.
			PathologicalGames.PoolManager.Pools["Treasures"].Spawn(lootBag.transform, transform.position+new Vector3(0,-0.05f,0), Quaternion.identity);
		}
	}
	
	public IEnumerator StartAnimation(){
		int textureNum = 0;
		int soundCounter = 0;
		while(moveX){
		textureObj.renderer.material.mainTexture = texture[textureNum];
		textureNum++;
			// textureNum cycles 0 and 1, and the roar plays on every third switch to texture 1,
			// about every 2.1 seconds.
			if (textureNum == 1){
				soundCounter++;
				if(soundCounter == 3){
				audio.PlayOneShot(roarSound);
				soundCounter = 0;
				}
			}
		if(textureNum >= 2) textureNum = 0;
		yield return new WaitForSeconds(0.35f);
		}
		// Once moveX is cleared the chest rests on its first texture.
		textureObj.renderer.material.mainTexture = texture[0];
	}
}
