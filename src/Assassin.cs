/*
 * An enemy that waits until the player comes within range and then either teleports in front of
 * the player or jumps back. In both cases it reveals its knife. WaitForPlayer checks once per
 * frame and stops after the first trigger, so this choice happens only once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Assassin : MonoBehaviour
{

	public GameObject textureObj;
	public Texture2D newTexture;

	public GameObject knife;
	public GameObject particleObj;

	public float waitPlayerDistance;
	public float beforePlayerDistance;

	public AudioClip audioTeleport;

	private Transform player;

	public virtual void Start()
	{
		if(GameObject.Find("Player")) player = GameObject.Find("Player").transform;
		StartCoroutine_Auto(WaitForPlayer());
	}

	public virtual System.Collections.IEnumerator WaitForPlayer()
	{
		// A random offset of up to 1.5 shrinks the trigger distance. For example, a
		// waitPlayerDistance of 8 gives a trigger between 6.5 and 8 units ahead of the player.
		var random = Random.value * 1.5F;
		do
		{
			if(player)
			if(transform.position.x - player.position.x <= (waitPlayerDistance - random))
			{
				var portChanche = Random.value;
				// About 70% of triggers teleport next to the player; the rest wait 0.3 seconds and
				// then step 5.5 units further along positive x.
				if(portChanche > 0.3F)
				{

					StartCoroutine_Auto(Port());
					AudioSource.PlayClipAtPoint(audioTeleport, transform.position, 100);

				}
				else
				{
					yield return new WaitForSeconds(0.3F);
					var position = transform.position;
					position.x = transform.position.x + 5.5F;
					transform.position = position;
					AudioSource.PlayClipAtPoint(audioTeleport, transform.position, 100);
					Particles();
					Knife();
				}
				break;
			}
			yield return null;
		} while (true);
	}

	public virtual System.Collections.IEnumerator Port()
	{
		Particles();
		var position = transform.position;
		// Only x changes, which places the assassin beforePlayerDistance from the player's x while
		// keeping its own y and z.
		position.x = player.position.x + beforePlayerDistance;
		transform.position = position;
		yield return new WaitForSeconds(0.3F);
		Knife();
	}

	public virtual void Particles()
	{
		var pos = transform.position;
		var instance = Instantiate(particleObj, pos, Quaternion.identity) as GameObject;
		// Parenting the particles makes them follow the assassin.
		instance.transform.parent = transform;
	}

	public virtual void Knife()
	{
		textureObj.renderer.material.mainTexture = newTexture;
		knife.SetActive(true);
	}
}
