/*
 * Fires pooled arrows from the "Enemys" pool in an endless loop that Start begins. Each shot plays
 * a sound and briefly swaps the archer's displayed texture.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Archer : MonoBehaviour
{
	public Transform textureObj;
	public Texture2D[] textures = new Texture2D[2];

	public float shootingPause;
	public GameObject arrow;

	public AudioClip audioShoot;

	public virtual void Start()
	{
		StartCoroutine_Auto(ShootLoop());
	}

	public virtual void Shoot()
	{
		audio.PlayOneShot(audioShoot, 1);
		Transform arrowInstance = PathologicalGames.PoolManager.Pools["Enemys"].Spawn(arrow.transform, transform.position + new Vector3(-0.5F,0,0), Quaternion.identity);
		// A reused pooled arrow may still be spinning, so its spin is cleared before it gets the
		// fixed up-and-left launch velocity.
		arrowInstance.rigidbody.angularVelocity = Vector3.zero;
		arrowInstance.rigidbody.velocity = new Vector3(-11,10.5F,0);
	}

	public virtual System.Collections.IEnumerator ShootLoop()
	{
		do
		{
			Shoot();
			StartCoroutine_Auto(ChangeTexture());
			// The pause is shootingPause plus up to a third of a second of random jitter, and the
			// extra 0.001 keeps it above zero when shootingPause is 0.
			yield return new WaitForSeconds(shootingPause + Random.value / 3 + 0.001f);
		} while (true);
	}

	public virtual System.Collections.IEnumerator ChangeTexture()
	{
		// Index 1 is the shooting pose, and index 0 is restored after 0.3 seconds.
		textureObj.renderer.material.mainTexture = textures[1];
		yield return new WaitForSeconds(0.3f);
		textureObj.renderer.material.mainTexture = textures[0];
	}
}
