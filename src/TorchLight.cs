/*
 * Each frame sets the torch light's colour and texture from the array entries at the current
 * global texture set number.
 */
using UnityEngine;

public class TorchLight : MonoBehaviour {

	public Transform lightObj;
	public Transform textureObj;
	
	public Color32[] lightColors = new Color32[4];
	
	public Texture2D[] textures = new Texture2D[4];

	public virtual void  Update (){
		lightObj.light.color = lightColors[GlobalTextures.globalTexturesNum];
		
		textureObj.renderer.material.mainTexture = textures[GlobalTextures.globalTexturesNum];
	}
    
}
