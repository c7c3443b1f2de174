using UnityEngine;

public class LootSpawn : MonoBehaviour {

	public GameObject goldbag;
	public GameObject chest;
	public GameObject chestGolden;
	
	public static int lootChanche;
	
	public static float chestChance;
	public static int chestGoldenChance;

	public virtual void Start () 
	{
		float random = Random.value;
		// Each miss in a row raises the threshold by 0.05, so after four misses loot always spawns.
		if(random < 0.8f+lootChanche/20f)
		{
			SpawnLoot();
			lootChanche = 0;
		}
		else lootChanche += 1;
	}
	
	public virtual void SpawnLoot()
	{
		GameObject SpawnObj = null;
		
		float random = Random.value*3;
		// Chest odds start at 0 out of 3 and grow by one per gold bag, so a chest is guaranteed
		// after three bags.
		if(random < chestChance)
		{
			random = Random.value*2;
			
			if(random < chestGoldenChance)
			{
				chestGoldenChance = 0;
				chestChance = 0;
				SpawnObj = chestGolden;
			}
			else
			{
				chestGoldenChance += 1;
				chestChance = 0;
				SpawnObj = chest;
			}
			
		}
		else
		{
			SpawnObj = goldbag;
			chestChance += 1;
			
			// The key adds 0.3 to the chest odds with each gold bag.
			if(Shop.key) chestChance += 0.3f;
		}
		
		PathologicalGames.PoolManager.Pools["Treasures"].Spawn(SpawnObj.transform, transform.position-new Vector3(0,0,-0.1f), Quaternion.identity);
	}
}
