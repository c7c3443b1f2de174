/*
 * Swaps the renderer's main texture to the entry at index bgNum in textures.
 */
using UnityEngine;

[System.Serializable]
public class BackgroundManager : MonoBehaviour
{
	public Texture2D[] textures = new Texture2D[2];

	public virtual void ChangeBG(int bgNum)
	{
		transform.transform.renderer.material.mainTexture = textures[bgNum];
	}

}
