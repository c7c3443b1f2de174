/*
 * Shows each texture in tex once, wait seconds apart, and Update starts the sequence again as soon
 * as it ends, so it loops.
 */
using UnityEngine;
using System.Collections;

public class changetexture : MonoBehaviour {
public Texture[] tex = new Texture[0];
public float wait;
public GameObject texture;

public bool changeTextureOn = false;

	public void Awake(){
	
	}

	public void Update () {
	if(!changeTextureOn){
		changeTextureOn	 = true;
		StartCoroutine(ChangeTexture());
		}
	}
	
	public IEnumerator ChangeTexture () {
		int n = 0;
		while(n < tex.Length){
		texture.renderer.material.mainTexture = tex[n];
		yield return new WaitForSeconds(wait);
		n++;
		}
		// Clearing the flag lets Update start the next pass; an empty tex ends the coroutine at
		// once, so it restarts every frame.
		changeTextureOn = false;
	}
}
