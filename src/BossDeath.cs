/*
 * Runs a boss enemy through an endless attack cycle and handles its hits and death. Start puts the
 * platform spawner into boss mode and starts the flap-sound and follow coroutines. It then waits
 * until the player is close before starting AttackRoutine. Each cycle has bird fly-pasts, a
 * bone-throwing phase parked ahead of the player, more fly-pasts, and a skeleton phase with a
 * bouncing shield. The shared waitPlayer flag decides whether WaitBeforePlayer pins the boss in
 * front of the player every frame. Hit counts down live, and Die ends the fight.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BossDeath : MonoBehaviour {
	
	Transform player;
	Transform cam;
	public float slowdown;
	public float speedup;
	/// <summary>
	/// Horizontal gap ahead of the player, used by PortBeforePlayer, ResetStatus and
	/// WaitBeforePlayer. It shrinks by 1.7 per cycle, e.g. 10, 8.3, 6.6.
	/// </summary>
	public float beforePlayerX = 10;
	public GameObject particleEffectPort;
	public GameObject particleEffectDead;
	public Transform bodyNormal;
	public Transform bodyBird;
	public Transform bodySkeleton;
	public Transform shield;
	public GameObject bone;
	/// <summary>
	/// While true, WaitBeforePlayer overwrites the rigidbody position each frame. AttackRoutine
	/// sets it false before every FlyAttack so the fly-past movement is not undone.
	/// </summary>
	bool waitPlayer = false;
	/// <summary>
	/// Hits remaining. Hit decrements it and calls Die once it reaches zero or below.
	/// </summary>
	public int live = 3;
	/// <summary>
	/// Added to both fly-past speeds; it grows by 1.25 per completed cycle.
	/// </summary>
	float extraFlySpeed;
	public AudioClip audioHit;
	public AudioClip audioDead;
	public AudioClip audioBone;
	public AudioClip audioFlap;
	public bool dead;
	
	// Use this for initialization
	public virtual IEnumerator Start() {
		((platformspawner) GameObject.Find("platformspawner").GetComponent(typeof(platformspawner))).bossMode = 8;
		StartCoroutine(FlapSound());
		yield return new WaitForSeconds(0.7f);
		StartCoroutine (((InGameHelp) GameObject.Find("HelpDown").GetComponent(typeof(InGameHelp))).ShowTip("TAKE THE WAND!"));
		StartCoroutine(WaitBeforePlayer());
		// Detaching makes the later position writes independent of the former parent's movement.
		transform.parent = null;
		if (GameObject.Find("Player"))player = GameObject.Find("Player").transform;
		if (GameObject.Find("Main Camera"))cam = GameObject.Find("Main Camera").transform;
		while (player.position.x < transform.position.x - 10) yield return null;
		StartCoroutine(AttackRoutine());
	}
		
	public virtual IEnumerator AttackRoutine() {
		yield return new WaitForSeconds(1.5f);
		StartCoroutine(TransformBody());
		yield return new WaitForSeconds(3f); // transformation
		for ( ; ; ) {
			// The integer Random.Range excludes its maximum, so it returns 1 or 2, and it is
			// rerolled on every check. The check at i=0 always passes, and the one at i=1 passes
			// only on a 2, giving one or two passes.
			for (int i = 0; i < Random.Range(1, 3); i++) {
				float random = Random.value;
				if (random <= 0.5f)yield return StartCoroutine (FlyAttack(-1));
				else yield return StartCoroutine (FlyAttack(1));
				// Parks the boss high at y=10, off the flight line, between passes.
				ResetStatus();
				yield return new WaitForSeconds(1f);
			}
			yield return new WaitForSeconds(1f);
			StartCoroutine(TransformBody());
			// Not awaited, so waitPlayer is set at once and WaitBeforePlayer keeps the boss ahead
			// of the moving player.
			StartCoroutine(PortBeforePlayer());
			waitPlayer = true;
			yield return new WaitForSeconds(2f);
			
			// The bound 7 + (1..3) is rerolled each check, so checks up to i=7 always pass, giving
			// 8 to 10 bones, biased toward fewer.
			for (int i = 0; i < 7 + Random.Range(1, 4); i ++) {
				StartCoroutine(ThrowBones());
				yield return new WaitForSeconds(0.6f + Random.value * 0.4f);
			}
			
			waitPlayer = false;
			yield return new WaitForSeconds(3f);
			StartCoroutine(TransformBody());
			// Random.Range(1, 2) always returns 1, so this loop makes exactly two fly-passes.
			for (int i = 0; i < 1 + Random.Range(1, 2); i ++) {
				float random = Random.value;
				if (random <= 0.5f)yield return StartCoroutine (FlyAttack(-1));
				else yield return StartCoroutine (FlyAttack(1));
				ResetStatus();
				yield return new WaitForSeconds(0.5f);
			}
			waitPlayer = true;
			// Awaited here, unlike the earlier call, so the skeleton change starts only after the
			// 2.9 second effect wait.
			yield return StartCoroutine(PortBeforePlayer());
			
			yield return new WaitForSeconds(1f);
			StartCoroutine(TransformSkeleton());
			StartCoroutine(ShowTip());
			yield return new WaitForSeconds(1f); // transformation and tip, shield start
			yield return StartCoroutine (ShieldRoutine()); // wait until shield finish
			// shield finished
			waitPlayer = false;
			StartCoroutine(TransformBody());
			beforePlayerX -=1.7f;
			extraFlySpeed += 1.25f;
			yield return new WaitForSeconds(4f);
		}
	}
	
	/// <summary>
	/// Shows the bird if the normal or skeleton body is showing; otherwise it shows the normal
	/// body. The effect is parented so it follows the boss, and it is destroyed once the body
	/// change is done.
	/// </summary>
	public virtual IEnumerator TransformBody() {
		GameObject partEffect = (GameObject) Instantiate(particleEffectPort, 
													 	 rigidbody.position + new 
													 	 Vector3(0.5f, -0.1f, 0), 
						               				 	 Quaternion.identity);
		partEffect.transform.parent = transform;
		if (bodyNormal.gameObject.active) {
			bodyNormal.gameObject.SetActive(false);
			bodySkeleton.gameObject.SetActive(false);
			bodyBird.gameObject.SetActive(true);
		} else if (bodySkeleton.gameObject.active) {
			bodyNormal.gameObject.SetActive(false);
			bodyBird.gameObject.SetActive(true);
			bodySkeleton.gameObject.SetActive(false);
		} else {
			bodyNormal.gameObject.SetActive(true);
			bodyBird.gameObject.SetActive(false);
			bodySkeleton.gameObject.SetActive(false);
		}
		// Turns off texture changing on the newly shown body's changetexture component.
		if (bodyBird.active) ((changetexture) bodyBird.GetComponentInChildren(typeof(changetexture))).changeTextureOn = false;
		if (bodyNormal.active) ((changetexture) bodyNormal.GetComponentInChildren(typeof(changetexture))).changeTextureOn = false;
		yield return new WaitForSeconds(2.9f); // wait particle effect
		Destroy(partEffect);
		
	}
	
	public virtual IEnumerator PortBeforePlayer() {
		// With no player there is no teleport and no effect.
		if (!player) yield break;
		GameObject partEffect = (GameObject) Instantiate(particleEffectPort, 
													 	 new Vector3 (player.position.x + beforePlayerX, -1.5f, 0), 
						               				 	 Quaternion.identity);
		partEffect.transform.parent = transform;
		// y=-1.5 is the same flight height used by FlyAttack and WaitBeforePlayer.
		rigidbody.position = new Vector3 (player.position.x + beforePlayerX, -1.5f, 0);
		yield return new WaitForSeconds(2.9f); // wait particle effect
		Destroy(partEffect);
	}
	
	public virtual void ResetStatus() {
		rigidbody.position = new Vector3 (player.position.x + beforePlayerX, 10, 0);
	}
	
	/// <summary>
	/// Direction 1 starts 16 units right of the player and moves left at 12 + extraFlySpeed per
	/// second until 13 units behind. Any other direction starts 11 units left and moves right at 24
	/// + extraFlySpeed until 15 units ahead. Both end tests read the player's current position, so
	/// a moving player lengthens or shortens the pass.
	/// </summary>
	public virtual IEnumerator FlyAttack(int direction) {
		if (direction == 1) {
			rigidbody.position = new Vector3 (player.position.x + 16, -1.5f, 0);
			for ( ; ; ) {
				rigidbody.MovePosition (rigidbody.position - 
					new Vector3(12 + extraFlySpeed,0,0) * Time.deltaTime);
				if (rigidbody.position.x <= player.position.x - 13) break;
				yield return null;
			}	
		} else {
			rigidbody.position = new Vector3 (player.position.x - 11, -1.5f, 0);
			for ( ; ; ) {
				rigidbody.MovePosition (rigidbody.position + 
					new Vector3(24 + extraFlySpeed,0,0) * Time.deltaTime);
				if (rigidbody.position.x >= player.position.x + 15) break;
				yield return null;
			}	
		}
	}
	
	/// <summary>
	/// Runs for the boss's whole life once Start launches it.
	/// </summary>
	public virtual IEnumerator WaitBeforePlayer () {
		for ( ; ; ) {
			if (waitPlayer && player) rigidbody.position = 
				new Vector3 (player.position.x + beforePlayerX, -1.5f, 0);
			yield return null;
		}
	}
	
	public virtual IEnumerator ThrowBones() {
		float random = Random.value;
		Transform boneInstance;
		// Bones come from the "Enemys" pool, spawned 0.4 below or above the boss with equal
		// chance.
		if (random <= 0.5f) boneInstance = PathologicalGames.PoolManager.Pools["Enemys"].Spawn(bone.transform, rigidbody.position + new Vector3(0, -0.4f, 0), Quaternion.identity);
		else boneInstance = PathologicalGames.PoolManager.Pools["Enemys"].Spawn(bone.transform, rigidbody.position + new Vector3(0, 0.4f, 0), Quaternion.identity);
		AudioSource.PlayClipAtPoint(audioBone, transform.position, 100);
		// Only the x component is replaced; any other velocity from the spawned bone is kept.
		Vector3 velocity = boneInstance.rigidbody.velocity;
		velocity.x = -3.5f;
		boneInstance.rigidbody.velocity = velocity;
		yield return new WaitForSeconds(4f);
		if (boneInstance.active) PathologicalGames.PoolManager.Pools["Enemys"].Despawn(boneInstance);
	}
	
	/// <summary>
	/// If the skeleton is showing, it is hidden and both the normal and bird bodies are shown;
	/// otherwise only the skeleton is shown.
	/// </summary>
	public virtual IEnumerator TransformSkeleton() {
		GameObject partEffect = (GameObject) Instantiate(particleEffectPort, 
													 	 rigidbody.position + new 
													 	 Vector3(0.5f, -0.1f, 0), 
						               				 	 Quaternion.identity);
		partEffect.transform.parent = transform;
		if (bodySkeleton.gameObject.active) {
			bodyNormal.gameObject.SetActive(true);
			bodySkeleton.gameObject.SetActive(false);
			bodyBird.gameObject.SetActive(true);
		} else {
			bodyNormal.gameObject.SetActive(false);
			bodySkeleton.gameObject.SetActive(true);
			bodyBird.gameObject.SetActive(false);
		}
		yield return new WaitForSeconds(2.9f); // wait particle effect
		Destroy(partEffect);
	}
	
	public virtual IEnumerator ShieldRoutine() {
		// Since Start cleared the parent, this local position is also the world position.
		transform.localPosition = new Vector3(0.45f, 0, 0);
		shield.gameObject.SetActive(true);
		float shieldSpeed = 30;
		int timer = 0;
		for ( ; ; ) {					
			shield.localPosition = new Vector3(shield.localPosition.x, 
											   shield.localPosition.y + shieldSpeed * Time.deltaTime, 
											   shield.localPosition.z);
			shield.localPosition = new Vector3(shield.localPosition.x, 
											   Mathf.Clamp(shield.localPosition.y, -1, 7.8f), 
											   shield.localPosition.z);
			// The clamp makes the bounds exact, so these equality tests hit and reverse the shield
			// at -1 and 7.8.
			if (shield.localPosition.y == -1 || shield.localPosition.y == 7.8f) 
				shieldSpeed *=-1;
			if (shield.localPosition.y == -1)timer++;
			// Casting to int drops any deltaTime under one second, so timer mostly counts arrivals
			// at the bottom. At 30 units per second, one bounce over 8.8 units takes about 0.59 s,
			// and the eighth bottom arrival ends the loop.
			timer = (int) (timer + Time .deltaTime);
			if (timer > 7) break;
			yield return null;
		}
		shield.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// live keeps falling below zero on further hits, and each such hit calls Die again.
	/// </summary>
	public virtual void Hit () {
		if (!dead)audio.PlayOneShot(audioHit);
		live --;
		if (live <= 0) Die();
	}
	
	/// <summary>
	/// Switches the spawner to boss mode 9, adds 4000 points, and clears the tip with a single
	/// space. It then destroys the boss; the death effect outlives it for 2.9 seconds.
	/// </summary>
	public virtual void Die() {
		dead = true;
		AudioSource.PlayClipAtPoint(audioDead, transform.position, 100);
		GameObject partEffect = (GameObject) Instantiate(particleEffectDead, 
													 	 rigidbody.position + new 
													 	 Vector3(0.5f, -0.1f, 0), 
						               				 	 Quaternion.identity);
		Destroy(partEffect, 2.9f); // after the particle effect
		((platformspawner) GameObject.Find("platformspawner").GetComponent(typeof(platformspawner))).bossMode = 9;
		score.scoreCounter += 4000;
		StartCoroutine(((InGameHelp) GameObject.Find("HelpDown").GetComponent(typeof(InGameHelp))).ShowTip(" "));
		Destroy(gameObject);
	}
	
	public virtual IEnumerator FlapSound() {
		for ( ; ; ) {
			// Plays a flap every half second, but only while the bird body is shown.
			if (bodyBird.active) audio.PlayOneShot(audioFlap);
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	/// <summary>
	/// Shows the wand tip, then after three seconds clears it with a single space, the same way Die
	/// does.
	/// </summary>
	public virtual IEnumerator ShowTip() {
		StartCoroutine(((InGameHelp) GameObject.Find("HelpDown").GetComponent(typeof(InGameHelp))).ShowTip("USE YOUR WAND\nTO HIT THE BOSS!"));
		yield return new WaitForSeconds(3);
		StartCoroutine(((InGameHelp) GameObject.Find("HelpDown").GetComponent(typeof(InGameHelp))).ShowTip(" "));
	}
}
