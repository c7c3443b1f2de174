/*
 * Tiles a texture to match an object's scale. Each frame it then copies four textures from the
 * globalTextures object and shows the one chosen by the shared GlobalTextures.globalTexturesNum
 * index.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AutomaticTiles : MonoBehaviour
{

	public GameObject texture;
	public Transform texObj;
	public float factor;
	/// <summary>
	/// A local copy that is refreshed each frame while the globalTextures object exists.
	/// </summary>
	private Texture2D[] textures = new Texture2D[4];

	public virtual void Start()
	{
		// For example, a scale of 2 by 3 with a factor of 0.5 repeats the texture 1 by 1.5 times.
		texture.renderer.material.mainTextureScale = new Vector2(texObj.localScale.x, texObj.localScale.y) * factor;
	}

	public virtual void Update()
	{
		if(GameObject.Find("globalTextures"))
		{
			var obj = GameObject.Find("globalTextures");

			textures[0] = ((GlobalTextures)obj.GetComponent(typeof(GlobalTextures))).textures[0];
			textures[1] = ((GlobalTextures)obj.GetComponent(typeof(GlobalTextures))).textures[1];
			textures[2] = ((GlobalTextures)obj.GetComponent(typeof(GlobalTextures))).textures[2];
			textures[3] = ((GlobalTextures)obj.GetComponent(typeof(GlobalTextures))).textures[3];
		}

		texture.renderer.material.mainTexture = textures[GlobalTextures.globalTexturesNum];
	}

}
