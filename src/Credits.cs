/*
 * Runs the timed credits scene. After a short countdown it starts the music and launches parallel
 * coroutines that fade a flash overlay, swing three lights, patrol an archer, drift two ghosts and
 * step through the credit texts. Later it sends two more creatures across the screen. Every later
 * delay counts from the moment the music starts, and the scene returns to the menu after 48
 * seconds or as soon as Escape is pressed.
 */
using UnityEngine;
using System.Collections;

public class Credits : MonoBehaviour {
	/// <summary>
	/// Scene objects assigned in the Inspector; each one is driven by one method below.
	/// </summary>
	public GameObject countdownText;
	public GameObject creditsText;
	public AudioSource musicObj;
	public GameObject flashObj;
	public GameObject lightObj_1;
	public GameObject lightObj_2;
	public GameObject lightObj_3;
	public GameObject archer_1;
	public GameObject ghost_1;
	public GameObject ghost_2;
	public GameObject monkey;
	public GameObject spcMonster;

	public IEnumerator Start () {
		// Every WaitForSeconds here runs on scaled time, so if an earlier scene left timeScale at
		// 0 the whole sequence would never advance.
		Time.timeScale = 1;
		yield return new WaitForSeconds (0.5f);		
		// Waits for the full 1.5-second countdown, so the music and everything after it begins
		// about 2 seconds after the scene loads.
		yield return StartCoroutine (Countdown());
		StartMusic();
		StartCoroutine(DeFlash());
		StartCoroutine(RotateLight());
		StartCoroutine(MoveArcher());
		StartCoroutine(MoveGhosts());
		StartCoroutine(CreditsText());
		// These run side by side; the 48 seconds here leave room for the 39-second credit sequence
		// to keep its last message up for about 9 seconds.
		StartCoroutine(EndCountDown());
		// The special monster enters 14 seconds after the music starts, and the monkey 17 seconds
		// after that, at 31 seconds.
		yield return new WaitForSeconds (14);
		StartCoroutine(MoveSPC());
		yield return new WaitForSeconds (17);
		StartCoroutine(MoveMonkey());
	}
	
	public void Update () {
		// Lets the player skip the credits at any point.
		if(Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("menu");
		}
	}
	
	/// <summary>
	/// Shows 3, 2 and 1 for half a second each, then clears the label.
	/// </summary>
	public IEnumerator Countdown() {
		countdownText.GetComponent<UILabel>().text = "3";
		yield return new WaitForSeconds (0.5f);	
		countdownText.GetComponent<UILabel>().text = "2";
		yield return new WaitForSeconds (0.5f);	
		countdownText.GetComponent<UILabel>().text = "1";
		yield return new WaitForSeconds (0.5f);	
		countdownText.GetComponent<UILabel>().text = "";
		yield break;
	}
	
	public void StartMusic () {
		musicObj.audio.Play();
	}
	
	/// <summary>
	/// Lowers alpha by a quarter of the frame time each frame, so a fully opaque overlay (alpha 1)
	/// fades out in about 4 seconds; the loop ends once alpha is 0 or below.
	/// </summary>
	public IEnumerator DeFlash () {
		while (true) {
			if(flashObj.GetComponent<UITexture>().color.a > 0) {
				Color flashColor = flashObj.GetComponent<UITexture>().color;
				flashColor.a -= (Time.deltaTime / 4);
				flashObj.GetComponent<UITexture>().color = flashColor;
			}
			else {
				break;
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// Each wait is how long the previous message stays up, so messages change at 2, 7, 12, 22, 26,
	/// 30 and 34 seconds after this starts, and the closing line appears at 39 seconds.
	/// </summary>
	public IEnumerator CreditsText () {
		yield return new WaitForSeconds (2);		
		creditsText.GetComponent<UILabel>().text = "GAMEDESIGN & PROGRAMMING\nJONAS BERGER";
		yield return new WaitForSeconds (5);		
		creditsText.GetComponent<UILabel>().text = "GRAPHICS\nORYX AND WWW.ORYXDESIGNLAB.COM";
		yield return new WaitForSeconds (5);	
		creditsText.GetComponent<UILabel>().text = "MUSIC\n\nTHE COMPLEX\nBIG MOJO\nCHEE ZEE JUNGLE\nTRUTH OF THE LEGEND\nOUROBOROS\n\nALL BY KEVIN MACLEOD INCOMPETECH.COM";
		yield return new WaitForSeconds (10);	
		creditsText.GetComponent<UILabel>().text = "SPECIAL THANKS TO\nPETER HOLM";
		yield return new WaitForSeconds (4);		
		creditsText.GetComponent<UILabel>().text = "SPECIAL THANKS TO\nMARK EBERT";
		yield return new WaitForSeconds (4);	
		creditsText.GetComponent<UILabel>().text = "SPECIAL THANKS TO\nLUKAS WENDT";
		yield return new WaitForSeconds (4);
		creditsText.GetComponent<UILabel>().text = "COPYRIGHT VALNEDOR 2014";
		yield return new WaitForSeconds (5);	
		if (Version.fullVersion) {
			creditsText.GetComponent<UILabel>().text = "THANK YOU FOR YOUR SUPPORT :)";
		}
	}
	
	/// <summary>
	/// Swings each light around its z axis within plus or minus 50 degrees at three different
	/// rates; real time since startup is used, so the motion ignores timeScale.
	/// </summary>
	public IEnumerator RotateLight () {
		while (true) {
			lightObj_1.transform.rotation = Quaternion.Euler(0, 0, Mathf.Sin(Time.realtimeSinceStartup) * -50);
			lightObj_2.transform.rotation = Quaternion.Euler(0, 0, Mathf.Sin(Time.realtimeSinceStartup * 1.5f) * 50);
			lightObj_3.transform.rotation = Quaternion.Euler(0, 0, Mathf.Sin(Time.realtimeSinceStartup * 1.25f) * 50);
			yield return null;
		} 
	}
	
	/// <summary>
	/// Patrols the archer 1.5 units either side of its start position at one unit per second.
	/// </summary>
	public IEnumerator MoveArcher () {
		int direction = 1; float startPosition = archer_1.transform.position.x;
		while(true) {
			Vector3 archerPosition = archer_1.transform.position;
			archerPosition.x = archer_1.transform.position.x + Time.deltaTime * direction;
			archer_1.transform.position = archerPosition;
			archerPosition = archer_1.transform.position;
			// Clamping sets x exactly onto the bound once it overshoots, which is what lets the
			// exact equality test below detect the turn; e.g. from x=0, after 1.5 seconds x is
			// clamped to 1.5 and the direction flips to -1.
			archerPosition.x = Mathf.Clamp(archer_1.transform.position.x, startPosition - 1.5f, startPosition + 1.5f);
			archer_1.transform.position = archerPosition;
			if (archer_1.transform.position.x == startPosition - 1.5f || archer_1.transform.position.x == startPosition + 1.5f) {
				direction *= -1;
			}
			yield return null;
		}
	}
	
	public IEnumerator EndCountDown () {
		yield return new WaitForSeconds(48);
		// Loading the menu unloads this scene, which ends every coroutine still running here.
		Application.LoadLevel("menu");
	}
	
	/// <summary>
	/// Both ghosts drift left at 0.6 and 0.52 units per second while their heights stay between 1.9
	/// and 4.8. ghost_2 moves vertically at one unit per second, starting downward, so each leg of
	/// its 2.9-unit range takes about 2.9 seconds, while ghost_1 climbs at only 0.01 units per
	/// second.
	/// </summary>
	public IEnumerator MoveGhosts () {
		float direction_1 = 1; float direction_2 = 1;
		while(true) {
			Vector3 ghostPosition_1 = ghost_1.transform.position;
			ghostPosition_1.x = ghost_1.transform.position.x - Time.deltaTime * 0.6f;
			ghost_1.transform.position = ghostPosition_1;
			Vector3 ghostPosition_2 = ghost_2.transform.position;
			ghostPosition_2.x = ghost_2.transform.position.x - Time.deltaTime * 0.52f;
			ghost_2.transform.position = ghostPosition_2;
			ghostPosition_1 = ghost_1.transform.position;
			ghostPosition_1.y = ghost_1.transform.position.y + Time.deltaTime * direction_1 * 0.01f;
			ghost_1.transform.position = ghostPosition_1;
			ghostPosition_2 = ghost_2.transform.position;
			ghostPosition_2.y = ghost_2.transform.position.y - Time.deltaTime * direction_2;
			ghost_2.transform.position = ghostPosition_2;
			ghostPosition_2 = ghost_2.transform.position;
			// As with the archer, clamping puts y exactly on a bound so the equality checks below
			// can reverse the direction.
			ghostPosition_2.y = Mathf.Clamp(ghost_2.transform.position.y, 1.9f, 4.8f);
			ghost_2.transform.position = ghostPosition_2;
			ghostPosition_1 = ghost_1.transform.position;
			ghostPosition_1.y = Mathf.Clamp(ghost_1.transform.position.y, 1.9f, 4.8f);
			ghost_1.transform.position = ghostPosition_1;
			if (ghost_2.transform.position.y == 1.9f || ghost_2.transform.position.y == 4.8f) {
				direction_2 *= -1;
			}
			if (ghost_1.transform.position.y == 1.9f || ghost_1.transform.position.y == 4.8f) {
				direction_1 *= -1;
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// Moves the monkey right at 4 units per second until the scene unloads.
	/// </summary>
	public IEnumerator MoveMonkey () {
		while(true) {
			Vector3 monkeyPosition = monkey.transform.position;
			monkeyPosition.x = monkey.transform.position.x + Time.deltaTime * 4;
			monkey.transform.position = monkeyPosition;
			yield return null;
		}
	}
	
	/// <summary>
	/// Moves the monster diagonally, 4.2 units per second left and 3.5 units per second up, until
	/// the scene unloads.
	/// </summary>
	public IEnumerator MoveSPC () {
		while(true) {
			Vector3 spcPosition = spcMonster.transform.position;
			spcPosition.x = spcMonster.transform.position.x - Time.deltaTime * 4.2f;
			spcMonster.transform.position = spcPosition;
			spcPosition = spcMonster.transform.position;
			spcPosition.y = spcMonster.transform.position.y + Time.deltaTime * 3.5f;
			spcMonster.transform.position = spcPosition;
			yield return null;
		}
	}
}
