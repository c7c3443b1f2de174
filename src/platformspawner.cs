using UnityEngine;

/// <summary>
/// Builds the level ahead of the camera from random segments, places each level's boss segment
/// once, and begins the next level when a boss is over.
/// </summary>
public class platformspawner : MonoBehaviour {

	public GameObject[] platforms;
	public GameObject[] bossPlatforms = new GameObject[3];
	public float platformLength = 16;
	public int platformsBeforeBoss = 8;
	public GameObject endGameSpawn;
	public BackgroundManager background;

	/// <summary>
	/// Set by the bosses: 2, 8 and 12 while one is on, 4, 9 and 13 once it is over.
	/// </summary>
	public int bossMode;

	private int level;
	private int placed;
	private float nextX;
	private Transform cam;

	public virtual void Start () {
		cam = GameObject.Find("Main Camera").transform;
		nextX = transform.position.x;
		if (Cheats.cheatsOn) level = Cheats.startLevel;
		BeginLevel(false);
	}

	public virtual void Update () {
		if (bossMode == 4 || bossMode == 9 || bossMode == 13) {
			bossMode = 0;
			level++;
			BeginLevel(true);
		}
		// Two segments ahead of the camera's centre cover the view.
		while (nextX < cam.position.x + platformLength * 2) {
			GameObject segment = platforms[Random.Range(0, platforms.Length)];
			// Levels 0 to 2 each have one boss.
			if (level < 3 && placed == platformsBeforeBoss) segment = bossPlatforms[level];
			Instantiate(segment, new Vector3(nextX, transform.position.y, 0), Quaternion.identity);
			placed++;
			nextX += platformLength;
		}
	}

	/// <summary>
	/// Textures and background of the level; a level reached in a run also changes the music, and
	/// the last level sends fireballs.
	/// </summary>
	public virtual void BeginLevel (bool running) {
		placed = 0;
		GlobalTextures.globalTexturesNum = level;
		if (level < 2) background.ChangeBG(0);
		else background.ChangeBG(1);
		if (running && GameObject.Find("musicmanager")) {
			musicmanager music = (musicmanager)GameObject.Find("musicmanager").GetComponent(typeof(musicmanager));
			if (level == 1) StartCoroutine(music.ChangeTrack_2());
			if (level == 2) StartCoroutine(music.ChangeTrack_3());
			if (level == 3) StartCoroutine(music.ChangeTrack_4());
		}
		if (level == 3) endGameSpawn.SetActive(true);
	}
}
