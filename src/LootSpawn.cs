using UnityEngine;

public class LootSpawn : MonoBehaviour {

	public GameObject goldbag;
	public GameObject chest;
	public GameObject chestGolden;
	
	public static int lootChanche;
	
	public static int chestChance;
	public static int chestGoldenChance;

	public virtual void Start () 
	{
		float random = Random.value;
		// lootChanche/20 is integer division, so the threshold stays 0.8 until twenty misses in a
		// row, then rises by 1.
		if(random < 0.8f+lootChanche/20)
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
		if(random < 0+chestChance)
		{
			random = Random.value*2;
			
			if(random < 0+chestGoldenChance)
			{
				chestGoldenChance = 0;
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
			
			// Casting chestChance plus 0.3 to int drops the fraction, so the key adds nothing.
			if(Shop.key) chestChance = (int)(chestChance + 0.3f);
		}
		
		PathologicalGames.PoolManager.Pools["Treasures"].Spawn(SpawnObj.transform, transform.position-new Vector3(0,0,-0.1f), Quaternion.identity);
	}
}
