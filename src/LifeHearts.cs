/*
 * Mirrors the player's static life counts in a row of heart icons each frame. One heart is shown
 * per maximum life, and each shown heart is drawn full or black depending on whether current lives
 * reach its position. A bought extra heart container adds one to both counts at start.
 */
using UnityEngine;

public class LifeHearts : MonoBehaviour {

	public GameObject[] hearts = new GameObject[4];
	
	public int lives;
	public Texture2D heartTex;
	public Texture2D heartBlackTex;
	
	// Use this for initialization
	public virtual void  Start () {
		// Raising both the maximum and the current lives makes the extra heart start out full.
		if(Shop.extraHeartContainer){
			playercontrols.playerMaxLives++;
			playercontrols.playerLives++;
		}
	}
	
	// Update is called once per frame
	public virtual void  Update () {
		lives = playercontrols.playerLives;
		int max = playercontrols.playerMaxLives;
		
		// Heart i, counting from 1, is visible when the maximum is at least i; with a maximum of
		// 5, hearts 1 to 5 show and 6 and 7 are hidden.
		if(max >= 1) hearts[0].SetActive(true);
		else hearts[0].SetActive(false);
		if(max >= 2) hearts[1].SetActive(true);
		else hearts[1].SetActive(false);
		if(max >= 3) hearts[2].SetActive(true);
		else hearts[2].SetActive(false);
		if(max >= 4) hearts[3].SetActive(true);
		else hearts[3].SetActive(false);
		if(max >= 5) hearts[4].SetActive(true);
		else hearts[4].SetActive(false);
		if(max >= 6) hearts[5].SetActive(true);
		else hearts[5].SetActive(false);
		if(max >= 7) hearts[6].SetActive(true);
		else hearts[6].SetActive(false);
		
		// Hearts fill from the left: with 2 lives out of 5, the first two use heartTex and the
		// rest use heartBlackTex.
		if(lives >= 1) hearts[0].GetComponent<UITexture>().mainTexture = heartTex;
		else hearts[0].GetComponent<UITexture>().mainTexture = heartBlackTex;
		if(lives >= 2) hearts[1].GetComponent<UITexture>().mainTexture = heartTex;
		else hearts[1].GetComponent<UITexture>().mainTexture = heartBlackTex;
		if(lives >= 3) hearts[2].GetComponent<UITexture>().mainTexture = heartTex;
		else hearts[2].GetComponent<UITexture>().mainTexture = heartBlackTex;
		if(lives >= 4) hearts[3].GetComponent<UITexture>().mainTexture = heartTex;
		else hearts[3].GetComponent<UITexture>().mainTexture = heartBlackTex;
		if(lives >= 5) hearts[4].GetComponent<UITexture>().mainTexture = heartTex;
		else hearts[4].GetComponent<UITexture>().mainTexture = heartBlackTex;
		if(lives >= 6) hearts[5].GetComponent<UITexture>().mainTexture = heartTex;
		else hearts[5].GetComponent<UITexture>().mainTexture = heartBlackTex;
		if(lives >= 7) hearts[6].GetComponent<UITexture>().mainTexture = heartTex;
		else hearts[6].GetComponent<UITexture>().mainTexture = heartBlackTex;
	}
}
