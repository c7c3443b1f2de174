/// <summary>
/// Loads the stored high score into the static savedHighscore, which flasher compares against, and
/// shows it on this object's label.
/// </summary>
[System.Serializable]
public class highscore : UnityEngine.MonoBehaviour {
	[System.NonSerialized]
	public static float savedHighscore;

	public virtual void Start () {
		savedHighscore = UnityEngine.PlayerPrefs.GetFloat("highscore");
		((UILabel)gameObject.GetComponent(typeof(UILabel))).text = "HIGHSCORE: " + UnityEngine.PlayerPrefs.GetFloat("highscore").ToString();
	}
	
	/// <summary>
	/// Refreshes only the label; savedHighscore keeps the value read in Start.
	/// </summary>
	public virtual void updateScore () {
		((UILabel)gameObject.GetComponent(typeof(UILabel))).text = "HIGHSCORE: " + UnityEngine.PlayerPrefs.GetFloat("highscore").ToString();
	}

}
