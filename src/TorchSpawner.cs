/*
 * Spawns one torch from the Treasures pool at this object's position when it starts.
 */
using UnityEngine;

public class TorchSpawner : MonoBehaviour {

	public GameObject torch;
	
	public virtual void Start () 
	{
		SpawnTorch();
	}
	
	public virtual void SpawnTorch()
	{
		PathologicalGames.PoolManager.Pools["Treasures"].Spawn(torch.transform, transform.position, Quaternion.identity);
	}
}
