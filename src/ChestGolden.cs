/*
 * A pooled golden chest opens after enough touches and scatters quartz loot, and it returns to the
 * Treasures pool five seconds after each spawn. Awake saves the life and closed texture that
 * OnSpawned restores on reuse.
 */
using UnityEngine;
using System.Collections;

public class ChestGolden : MonoBehaviour {
	public int life;
	public GameObject textureObj;
	public Texture2D openTexture;
	private Texture2D closedTexture;
	private int startLife;
	public AudioClip openSound;
	
	public GameObject lootQuartzGreen;
	public GameObject lootQuartzPurple;
	public GameObject lootQuartzOrange;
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
				// Only touches that begin count, each cast from the touch point straight along +z.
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
		// Taps after opening drive life below zero and never reopen it.
		if(life == 0) OpenChest();
	}
	
	public void  OpenChest (){
		textureObj.renderer.material.mainTexture = openTexture;
		audio.PlayOneShot(openSound);
		CreateLoot();
	}
	
	public void  CreateLoot (){
		GameObject toSpawn = SetLootItem();
		SpawnNew (toSpawn, lootPosition[0].position);
		toSpawn = SetLootItem();
		SpawnNew (toSpawn, lootPosition[1].position);
		float rand = UnityEngine.Random.value;
		// Two items always spawn, and a third spawns half the time.
		if(rand < 0.5f){
			toSpawn = SetLootItem();
			SpawnNew (toSpawn, lootPosition[2].position);
		}
	}
	
	public GameObject  SetLootItem (){
		GameObject lootItem = null;
		// The roll is in [0, 25): orange below 1 (4%), purple from 1 to 4 (12%), and the last
		// three ranges all give green (84%).
		float rand = UnityEngine.Random.value*25;
		if(rand < 1) lootItem = lootQuartzOrange;
		else if(rand >= 1 && rand < 4) lootItem = lootQuartzPurple;
		else if(rand >= 4 && rand < 10) lootItem = lootQuartzGreen;
		else if(rand >= 10 && rand < 19) lootItem = lootQuartzGreen;
		else if(rand >= 19) lootItem = lootQuartzGreen;
		return lootItem;
	}
	
	public Transform SpawnNew (GameObject gObj, Vector3 pos){
		return PathologicalGames.PoolManager.Pools["Treasures"].Spawn(gObj.transform, pos, Quaternion.identity);
	}
}
