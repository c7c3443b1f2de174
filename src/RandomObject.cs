/*
 * Returns a pooled treasure after five seconds, or at once about one time in ten, since for
 * positive chanche the test reduces to random < 0.1.
 */
using UnityEngine;
using System.Collections;

public class RandomObject : MonoBehaviour {

	public float chanche;

	public virtual IEnumerator OnSpawned () 
	{
		float random = Random.value;
		
		if(random*chanche < chanche/10){
			PathologicalGames.PoolManager.Pools["Treasures"].Despawn(transform);
		}
		
		yield return new WaitForSeconds(5);
		
		PathologicalGames.PoolManager.Pools["Treasures"].Despawn(transform);
	}
}
