/*
 * A pooled chest opens after enough touches and scatters rupee loot, and it returns to the
 * Treasures pool five seconds after each spawn, opened or not. Awake records the starting life and
 * closed texture so OnSpawned can restore both each time the chest is reused.
 */
using UnityEngine;
using System.Collections;

public class Chest : MonoBehaviour {
	public int life;
	public GameObject textureObj;
	public Texture2D openTexture;
	private Texture2D closedTexture;
	private int startLife;
	public AudioClip openSound;
	
	public GameObject lootRupeeGreen;
	public GameObject lootRupeeBlue;
	public GameObject lootRupeeRed;
	public GameObject lootHeart;
	public Transform[] lootPosition = new Transform[4];
	
	public void  Awake () {
		startLife = life;
		closedTexture = (Texture2D)textureObj.renderer.material.mainTexture;
	}

	public IEnumerator OnSpawned (){
		if(closedTexture)textureObj.renderer.material.mainTexture = closedTexture;
		life = startLife;
		yield return new WaitForSeconds(5);
		PathologicalGames.PoolManager.Pools["Treasures"].Despawn(transform);
	}
	
	public void  Update () {
		RaycastHit hit;
		if(Input.touchCount>0){
			Ray ray ; 
			foreach (Touch touch in Input.touches) {
				ray = Camera.main.ScreenPointToRay(touch.position);
				// Only Began touches count, so a held finger hits once; the ray is cast from the
				// touch's point along +z, not along the ray direction.
				if (touch.phase == TouchPhase.Began && Physics.Raycast(ray.origin, Vector3.forward, out hit)) {
					if (hit.collider){
						if(hit.transform == transform){
							HitChest();
						}
					}
				}
			}
		}
	}
	
	public void  HitChest (){
		life--;
		// The equality test means taps after opening push life below zero without opening again.
		if(life == 0) OpenChest();
	}
	
	public void  OpenChest (){
		textureObj.renderer.material.mainTexture = openTexture;
		audio.PlayOneShot(openSound);
		CreateLoot();
	}
	
	public void  CreateLoot (){
		GameObject toSpawn = SetLootItem();
		// Two items always spawn; 83% of the time slots three and four also fill, slot four being
		// a rupee 60% of the time or a heart otherwise, so a chest gives two or four items.
		SpawnNew (toSpawn, lootPosition[0].position);
		toSpawn = SetLootItem();
		SpawnNew (toSpawn, lootPosition[1].position);
		float rand = UnityEngine.Random.value;
		if(rand < 0.83f){
			toSpawn = SetLootItem();
			SpawnNew (toSpawn, lootPosition[2].position);
			rand = UnityEngine.Random.value;
			if(rand < 0.6f){
				toSpawn = SetLootItem();
				SpawnNew (toSpawn, lootPosition[3].position);
			}else SpawnNew (lootHeart, lootPosition[3].position);
		}
	}
	
	public GameObject  SetLootItem (){
		GameObject lootItem = null;
		// The roll is in [0, 20): red below 1 (5%), blue from 1 to 4 (15%), green for the rest
		// (80%).
		float rand = UnityEngine.Random.value*20;
		if(rand < 1) lootItem = lootRupeeRed;
		else if(rand >= 1 && rand < 4) lootItem = lootRupeeBlue;
		else lootItem = lootRupeeGreen;
		return lootItem;
	}
	
	public Transform SpawnNew (GameObject gObj, Vector3 pos){
		return PathologicalGames.PoolManager.Pools["Treasures"].Spawn(gObj.transform, pos, Quaternion.identity);
	}
}
