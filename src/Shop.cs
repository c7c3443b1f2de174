/*
 * Holds which shop items the player owns as static flags read by other scripts. Start sets each
 * flag whose saved PlayerPrefs value is 1, and never clears a flag that is already true.
 */
using UnityEngine;

public class Shop : MonoBehaviour {

	public static bool itemWand;
	public static bool goldHand;
	public static bool ring;
	public static bool pipe;
	public static bool key;
	
	public static bool extraHeartContainer;

	// Use this for initialization
	public virtual void Start () 
	{
		if(PlayerPrefs.GetInt("shopExtraHeartContainer") == 1) extraHeartContainer = true;
		if(PlayerPrefs.GetInt("shopItemWand") == 1) itemWand = true;
		if(PlayerPrefs.GetInt("shopGoldHand") == 1) goldHand = true;
		if(PlayerPrefs.GetInt("shopRing") == 1) ring = true;
		if(PlayerPrefs.GetInt("shopPipe") == 1) pipe = true;
		if(PlayerPrefs.GetInt("shopKey") == 1) key = true;
	}
}
