/*
 * Despawns each pooled arrow three seconds after it spawns, or as soon as it hits anything. If the
 * target is tagged Player, it first calls Hit on the Player's playercontrols.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Arrow : MonoBehaviour
{

	public virtual System.Collections.IEnumerator OnSpawned()
	{
		yield return new WaitForSeconds(3);
		PathologicalGames.PoolManager.Pools["Enemys"].Despawn(transform);
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Player")
			((playercontrols)GameObject.Find("Player").GetComponent(typeof(playercontrols))).Hit();
		PathologicalGames.PoolManager.Pools["Enemys"].Despawn(transform);		

	}
}
