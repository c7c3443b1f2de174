/*
 * Holds a texture set and, when cheats choose a start level other than 1, stores that level in a
 * shared static index.
 */
using UnityEngine;

public class GlobalTextures : MonoBehaviour {
	public Texture2D[] textures;
	public int texturesNum;
	[System.NonSerialized] public static int globalTexturesNum;

	public GlobalTextures() {
		textures = new Texture2D[2];
	}

	public void Start () {
		if (Cheats.cheatsOn && Cheats.startLevel != 1) {
			globalTexturesNum = Cheats.startLevel;
		}
	}
}
