/// <summary>
/// Fades this object's UITexture alpha every frame toward a floor set by its mode. Start picks menu
/// mode when no object named Player exists. In play, the texture fades out and is disabled.
/// gameOverFlash resets it to half alpha, shows the game-over text and holds the fade near 0.35.
/// </summary>
[System.Serializable]
public class flasher : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject gameOverText;
	public UnityEngine.GameObject highscoreText;
	public UnityEngine.GameObject scoreObj;
	
	private bool gameOver;
	private bool isMenu;
	private UnityEngine.GameObject player;
	private UITexture nguiTexture;

	public virtual void Start () {
		player = UnityEngine.GameObject.Find("Player");
		nguiTexture = (UITexture)gameObject.GetComponent(typeof(UITexture));
		if (player == null) {
			isMenu = true;
		}
		// The starting alpha is 0.5, so at the fade rate below it reaches 0 in about one second of
		// play.
		var startColor = ((UITexture)gameObject.GetComponent(typeof(UITexture))).color;
		startColor.a = 0.5f;
		((UITexture)gameObject.GetComponent(typeof(UITexture))).color = startColor;
	}
	
	public virtual void Update () {
		if (isMenu == true) {
			if (nguiTexture.color.a > 0.25f) {
				var color = nguiTexture.color;
				// Alpha drops by half of deltaTime, which is 0.5 per second, so from 0.5 the menu
				// floor of 0.25 is reached after about half a second.
				color.a = nguiTexture.color.a - UnityEngine.Time.deltaTime / 2;
				nguiTexture.color = color;
			}
		} else {
			if (nguiTexture.color.a > 0 && gameOver == false) {
				var color = nguiTexture.color;
				color.a = nguiTexture.color.a - UnityEngine.Time.deltaTime / 2;
				nguiTexture.color = color;
			}
			if (nguiTexture.color.a > 0.35f && gameOver == true) {
				var color = nguiTexture.color;
				color.a = nguiTexture.color.a - UnityEngine.Time.deltaTime / 2;
				nguiTexture.color = color;
			}
		
			// Outside game over, the texture is disabled at zero and re-enabled if alpha rises
			// again, so it is hidden only while fully transparent.
			if (nguiTexture.color.a <= 0 && nguiTexture.enabled == true && gameOver == false) {
				nguiTexture.enabled = false;
			}
			if (nguiTexture.color.a > 0 && nguiTexture.enabled == false && gameOver == false) {
				nguiTexture.enabled = true;
			}
		}
	}
	
	public virtual void gameOverFlash () {
		var color = nguiTexture.color;
		color.a = 0.5f;
		nguiTexture.color = color;
		nguiTexture.enabled = true;
		gameOver = true;
		//z translation
		var position = transform.position;
		position.z = 0;
		transform.position = position;
		gameOverText.SetActive(true);
		// The high-score label shows only when the rounded score is strictly above the stored
		// best; an equal score keeps it hidden.
		if (highscore.savedHighscore >= ((score)scoreObj.GetComponent(typeof(score))).roundedScore) {
			highscoreText.SetActive(false);
		} else {
			highscoreText.SetActive(true);
		}
		if (Version.fullVersion == false) AdControl.GameOver();
	}

}
