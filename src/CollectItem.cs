/*
 * A weapon pickup shows the second texture when Shop.itemWand is set, and on player contact it
 * switches the weapon to 2 with the wand or to 1 without it.
 */
using UnityEngine;

public class CollectItem : MonoBehaviour {
	public Texture2D texture_1;
	public Texture2D texture_2;
	public GameObject textureObj;
	
	public void  Start () {
		if(Shop.itemWand) textureObj.renderer.material.mainTexture = texture_2;
	}
	
	public void  OnTriggerEnter ( Collider collider  ){
		 if(collider.gameObject.tag == "Player"){
		 GameObject weapon = GameObject.Find("Player/PlayerWeapon");
		 if(weapon){
		 if(Shop.itemWand) ((Weapon)weapon.GetComponent(typeof(Weapon))).ChangeWeapon(2);
		 else ((Weapon)weapon.GetComponent(typeof(Weapon))).ChangeWeapon(1);
		 // Destroy happens only when PlayerWeapon is found, so the pickup otherwise stays in
		 // place.
		 Destroy(gameObject);
		}
		}
	}
}
