/*
 * On start, spawns one coin from the Treasures pool 1.5 units further along +z than this object.
 */
using UnityEngine;

public class CoinSpawn : MonoBehaviour {
public GameObject coin;

	public void Start () {
		PathologicalGames.PoolManager.Pools["Treasures"].Spawn(coin.transform, transform.position-new Vector3(0,0,-1.5f), Quaternion.identity);
	}
}
