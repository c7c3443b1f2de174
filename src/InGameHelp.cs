/*
 * Drives a help label. On start it shows control hints for 5 seconds each and then clears the
 * label. ShowTip, run as a coroutine, shows any given tip for 5.5 seconds before clearing it. Both
 * write the same label, so whichever writes last sets the text.
 */
using UnityEngine;
using System.Collections;

public class InGameHelp : MonoBehaviour {
	public IEnumerator Start () {
		gameObject.GetComponent<UILabel> ().text = "\n\"W\" TO JUMP\n\"S\" TO SLIDE";
		gameObject.GetComponent<UILabel> ().text = "TOUCH THE ARROWS TO\nJUMP OR SLIDE";
		yield return new WaitForSeconds (5);
		gameObject.GetComponent<UILabel> ().text = "\nCLICK ON A\nCHEST TO LOOT!";
		gameObject.GetComponent<UILabel> ().text = "\nTOUCH A\nCHEST TO LOOT!";
		yield return new WaitForSeconds (5);
		gameObject.GetComponent<UILabel> ().text = "";
	}

	public IEnumerator ShowTip (string tip) {
		gameObject.GetComponent<UILabel> ().text = tip;
		yield return new WaitForSeconds (5.5f);
		gameObject.GetComponent<UILabel> ().text = "";
	}
}
