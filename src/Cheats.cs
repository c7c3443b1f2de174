/*
 * Keys set static cheat flags: c turns cheats on, l cycles startLevel through 0–4, and i sets
 * invulnerable only once cheats are on; no key clears a flag.
 */
using UnityEngine;

public class Cheats : MonoBehaviour {
	public static bool cheatsOn = false;
	public static int startLevel = 0;
	public static bool invulnerable = false;
	
	public void  Start () {
		
	}
	
	public void  Update () {
		if(Input.GetKeyDown("c")) cheatsOn = true;
		if(Input.GetKeyDown("l")) {startLevel ++;
			if(startLevel == 5) startLevel = 0;
		}
		if(Input.GetKeyDown("i") && cheatsOn) invulnerable = true;
	}
}
