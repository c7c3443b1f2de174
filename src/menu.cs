/// <summary>
/// Runs the main menu scene. Each frame it rewrites the option, money, shop and buy labels from
/// fields. It then routes a click or new touch, by the name of the hovered UI object, to a panel
/// switch, scene load, settings change or purchase. Settings and money live in PlayerPrefs: Start
/// reads them into fields, and each Change method cycles a field, writes it back and re-reads it. A
/// purchase also sets a static Shop flag, which the description block reads to label that item
/// BOUGHT.
/// </summary>
[System.Serializable]
public class menu : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject menuObj;
	public UnityEngine.GameObject optionsObj;
	public UnityEngine.GameObject shopObj;
	public UnityEngine.GameObject trainingObj;
	public UnityEngine.GameObject moneyAmountObj;
	/// <summary>
	/// Cached copy of the money pref; only UpdateMoney refreshes it, so call it after any write to
	/// money.
	/// </summary>
	public int moneyAmount;
	public UnityEngine.GameObject descriptionObj;
	/// <summary>
	/// Shop selection: 0 means none and empties the buy label, and 1 to 6 map in order to the
	/// heart, wand, hand, ring, pipe and key buttons.
	/// </summary>
	public int selectedItem;
	public UnityEngine.GameObject buyButtonObj;
	public UnityEngine.GameObject fullVersionObj;
	/// <summary>
	/// True when the selected item is already owned; it keeps its last value while selectedItem is
	/// 0.
	/// </summary>
	public bool buyStatus;
	public UnityEngine.GameObject highScoreObj;
	/// <summary>
	/// Stored zero-based; the label shows it plus one, so 0 reads GUI SIZE: 1.
	/// </summary>
	private int guiSize;
	private int touchMode;
	private int difficultyMode;
	public UnityEngine.AudioClip explosionSound;
	public UnityEngine.Transform guiControl;
	public UnityEngine.Transform touchControl;
	public UnityEngine.Transform difficultyControl;
	private UICamera guiSelect;
	private bool touching;

	public virtual void Start () {
		guiSelect = (UICamera)UnityEngine.GameObject.Find("NGUICamera").GetComponent(typeof(UICamera));
		ReadGuiSize();
		ReadTouchMode();
		ReadDifficultyMode();
		((musicmanager)UnityEngine.GameObject.Find("musicmanager").GetComponent(typeof(musicmanager))).DeMute();
		// The credits leave both sources at volume 0, and a game left by the pause menu a level's track.
		((musicmanager)UnityEngine.GameObject.Find("musicmanager").GetComponent(typeof(musicmanager))).ResetTrack_1();
		// Money must be loaded here because Update prints moneyAmount every frame.
		UpdateMoney();
	}
	
	public virtual void Update () {
		((UILabel)guiControl.GetComponent(typeof(UILabel))).text = "GUI SIZE: " + (guiSize + 1);
		// Any difficulty value other than 0 or 1 displays as HARD.
		if (difficultyMode == 0) {
			((UILabel)difficultyControl.GetComponent(typeof(UILabel))).text = "EASY";
		} else if (difficultyMode == 1) {
			((UILabel)difficultyControl.GetComponent(typeof(UILabel))).text = "NORMAL";
		} else {
			((UILabel)difficultyControl.GetComponent(typeof(UILabel))).text = "HARD";
		}
		if (touchMode == 1) {
			((UILabel)touchControl.GetComponent(typeof(UILabel))).text = "TOUCH CONTROL ON";
		} else {
			((UILabel)touchControl.GetComponent(typeof(UILabel))).text = "TOUCH CONTROL OFF";
		}
		((UILabel)touchControl.GetComponent(typeof(UILabel))).text = string.Empty;
		((UILabel)moneyAmountObj.GetComponent(typeof(UILabel))).text = moneyAmount.ToString();
		
		// The touching latch makes a held touch act once and clears only when touchCount is back
		// to 0 further down; mouse clicks skip the latch.
		if (UnityEngine.Input.GetMouseButtonDown(0) || (UnityEngine.Input.touchCount > 0 && touching == false)) {
			touching = true;
			if (UICamera.hoveredObject  != null) {
				if (UICamera.hoveredObject.name == "play") {
					// Starts musicmanager.ResetTrack and clears any cheat start so the game begins
					// at level 0.
					StartCoroutine_Auto(((musicmanager)UnityEngine.GameObject.Find("musicmanager").GetComponent(typeof(musicmanager))).ResetTrack());
					Cheats.cheatsOn = false;
					Cheats.startLevel = 0;
					UnityEngine.Application.LoadLevel("game");
				}
				if (UICamera.hoveredObject.name == "options") {
					menuObj.SetActive(false);
					optionsObj.SetActive(true);
				}
				if (UICamera.hoveredObject.name == "shop") {
					menuObj.SetActive(false);
					shopObj.SetActive(true);
				}
				if (UICamera.hoveredObject.name == "training") {
					menuObj.SetActive(false);
					trainingObj.SetActive(true);
				}
				// Training buttons level_1 to level_4 turn cheats on and set startLevel to 0
				// through 3, one below the button number.
				if (UICamera.hoveredObject.name == "level_1") {
					Cheats.cheatsOn = true;
					Cheats.startLevel = 0;
					UnityEngine.Application.LoadLevel("game");
				}
				if (UICamera.hoveredObject.name == "level_2") {
					Cheats.cheatsOn = true;
					Cheats.startLevel = 1;
					UnityEngine.Application.LoadLevel("game");
				}
				if (UICamera.hoveredObject.name == "level_3") {
					Cheats.cheatsOn = true;
					Cheats.startLevel = 2;
					UnityEngine.Application.LoadLevel("game");
				}
				if (UICamera.hoveredObject.name == "level_4") {
					Cheats.cheatsOn = true;
					Cheats.startLevel = 3;
					UnityEngine.Application.LoadLevel("game");
				}
				// Item buttons only change the selection; buying goes through buyButton.
				if (UICamera.hoveredObject.name == "buttonHeart") {
					selectedItem = 1;
				}
				if (UICamera.hoveredObject.name == "buttonWand") {
					selectedItem = 2;
				}
				if (UICamera.hoveredObject.name == "buttonHand") {
					selectedItem = 3;
				}
				if (UICamera.hoveredObject.name == "buttonRing") {
					selectedItem = 4;
				}
				if (UICamera.hoveredObject.name == "buttonPipe") {
					selectedItem = 5;
				}
				if (UICamera.hoveredObject.name == "buttonKey") {
					selectedItem = 6;
				}
				if (UICamera.hoveredObject.name == "buyButton") {
					Buy();
				}
				if (UICamera.hoveredObject.name == "credits") {
					((musicmanager)UnityEngine.GameObject.Find("musicmanager").GetComponent(typeof(musicmanager))).Mute();
					UnityEngine.Application.LoadLevel("credits");
				}
				// Writing 0 clears the record, and updateScore then re-reads the pref for the
				// label.
				if (UICamera.hoveredObject.name == "resetScore") {
					audio.PlayOneShot(explosionSound);
					UnityEngine.PlayerPrefs.SetFloat("highscore", 0);
					((highscore)highScoreObj.GetComponent(typeof(highscore))).updateScore();
				}
				if (UICamera.hoveredObject.name == "musicControl") {
					// Toggles the volume pref between 0 and 1. SetVolume scales by 1 minus it, so
					// 1 silences the first source and 0 restores its start volume.
					if (UnityEngine.PlayerPrefs.GetFloat("volume") != 0) {
						UnityEngine.PlayerPrefs.SetFloat("volume", 0);
					} else {
						UnityEngine.PlayerPrefs.SetFloat("volume", 1);
					}
					if (UnityEngine.GameObject.Find("musicmanager")) {
						((musicmanager)UnityEngine.GameObject.Find("musicmanager").GetComponent(typeof(musicmanager))).SetVolume();
					}
				}
				// Back returns to the main panel from any sub-panel and clears the shop selection.
				if (UICamera.hoveredObject.name == "back") {
					menuObj.SetActive(true);
					shopObj.SetActive(false);
					optionsObj.SetActive(false);
					trainingObj.SetActive(false);
					selectedItem = 0;
				}
				if (UICamera.hoveredObject.name == "guiControl") {
					ChangeSize();
				}
				if (UICamera.hoveredObject.name == "touchControl") {
					ChangeTouchMode();
				}
				if (UICamera.hoveredObject.name == "difficultyMode") {
					ChangeDifficultyMode();
				}
				if (UICamera.hoveredObject.name == "quit") {
					QuitGame();
				}
			}
		}
		
		// Stays null when nothing is selected, which empties the description label.
		string description = null;
		if (selectedItem == 1) {
			description = "[FFFF00]HEART CONTAINER[000000]\nGET ONE MORE HEART FROM THE BEGINNING";
			if (Shop.extraHeartContainer == true) { 
				buyStatus = true;
			} else {
				buyStatus = false; 
			}
		}
		if (selectedItem == 2) {
			description = "[FFFF00]BORRY'S WAND[000000]\nONCE UPON A TIME THERE WAS A WIZARD CALLED BORRY. ONE DAY BORRY MADE THE DECISION TO MEET HIS FRIENDS KANYOS AND ERANIS. BOTH OF THE W... OH NO, THERE'S NOT ENOUGH SPACE FOR THIS STORY! :(\nBY THE WAY IT REDUCES COOLDOWN";
			if (Shop.itemWand == true) { 
				buyStatus = true;
			} else {
				buyStatus = false;
			}
		}
		if (selectedItem == 3) {
			description = "[FFFF00]MIDAS'S GLOVE[000000]\nTURN TORCHES INTO LOOT";
			if (Shop.goldHand == true) { 
				buyStatus = true;
			} else {
				buyStatus = false; 
			}
		}
		if (selectedItem == 4) {
			description = "[FFFF00]RING OF MASTER LYNIAT[000000]\nWITH MASTER LYNIAT'S POWER YOU CAN GET MORE POINTS OVER TIME";
			if (Shop.ring == true) { 
				buyStatus = true;
			} else {
				buyStatus = false; 
			}
		}
		if (selectedItem == 5) {
			description = "[FFFF00]OLD PIPE[000000]\nAN OLD PIPE WITH BACMAREN PIPEWEED. EXPENSIVE, BUT SMOKING IS A PASSION AND PASSION AND RATIONALITY ARE NOT COMPATIBLE";
			if (Shop.pipe == true) { 
				buyStatus = true;
			} else {
				buyStatus = false; 
			}
		}
		if (selectedItem == 6) {
			description = "[FFFF00]GOLDEN CHEST KEY[000000]\nHIGHER SPAWN RATE FOR CHESTS";
			if (Shop.key == true) { 
				buyStatus = true;
			} else {
				buyStatus = false; 
			}
		}
		((UILabel)descriptionObj.GetComponent(typeof(UILabel))).text = description;
		// The bracketed hex codes are colour tags for the label text.
		if (buyStatus == false) {
			((UILabel)buyButtonObj.GetComponent(typeof(UILabel))).text = "[FF7F00]BUY";
		}
		else {
			((UILabel)buyButtonObj.GetComponent(typeof(UILabel))).text = "[333333]BOUGHT";
		}
		// This runs after the buy label is set, so with no selection the label ends up empty
		// whatever buyStatus holds.
		if (selectedItem == 0) {
			((UILabel)buyButtonObj.GetComponent(typeof(UILabel))).text = string.Empty;
		}
	
		if (Version.fullVersion == true) {
			((UILabel)fullVersionObj.GetComponent(typeof(UILabel))).text = string.Empty;
		}
	
		if (UnityEngine.Input.touchCount == 0) {
			touching = false;
		}
	
		// Escape quits from the main panel and acts like back from any other panel.
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape)) {
			if (menuObj.active == true) {
				QuitGame();
			} else {
				menuObj.SetActive(true);
				shopObj.SetActive(false);
				optionsObj.SetActive(false);
				trainingObj.SetActive(false);
				selectedItem = 0;	
			}
		}
	}
	
	public virtual void ReadGuiSize () {
		guiSize = UnityEngine.PlayerPrefs.GetInt("guisize");
	}
	
	public virtual void ReadTouchMode () {
		touchMode = UnityEngine.PlayerPrefs.GetInt("touchmode");
	}
	
	public virtual void ReadDifficultyMode () {
		difficultyMode = UnityEngine.PlayerPrefs.GetInt("difficulty");
	}
	
	/// <summary>
	/// Cycles 0, 1, 2 and back to 0; for example, 2 becomes 3, wraps to 0 and is saved as 0.
	/// </summary>
	public virtual void ChangeSize () {
		guiSize += 1;
		if (guiSize > 2) {
			guiSize = 0;
		}
		UnityEngine.PlayerPrefs.SetInt("guisize", guiSize);
		ReadGuiSize();
	}
	
	public virtual void ChangeDifficultyMode () {
		difficultyMode += 1;
		if (difficultyMode > 2) {
			difficultyMode = 0;
		}
		UnityEngine.PlayerPrefs.SetInt("difficulty", difficultyMode);
		ReadDifficultyMode();
	}
	
	/// <summary>
	/// Toggles between 0 and 1.
	/// </summary>
	public virtual void ChangeTouchMode () {
		touchMode += 1;
		if (touchMode > 1) {
			touchMode = 0;
		}
		UnityEngine.PlayerPrefs.SetInt("touchmode", touchMode);
		ReadTouchMode();
	}

	public virtual void UpdateMoney () {
		moneyAmount = UnityEngine.PlayerPrefs.GetInt("money");
	}

	/// <summary>
	/// Reads money once, then buys the selected item if it is unowned and affordable: it deducts
	/// the price, saves the ownership flag and sets the matching Shop field. Without the full
	/// version nothing is bought. For example, 100 money with the wand selected leaves 65.
	/// </summary>
	public virtual void Buy () {
		int currentMoney = UnityEngine.PlayerPrefs.GetInt("money");
		if (Version.fullVersion == false) {
			return;
		}
		// Prices are 70, 35, 65, 111, 222 and 234 for items 1 to 6; at most one branch matches
		// because selectedItem holds a single value.
		if (selectedItem == 1 && Shop.extraHeartContainer == false && currentMoney >= 70) {
			UnityEngine.PlayerPrefs.SetInt("money", currentMoney - 70);
			// Keeps the displayed moneyAmount in step with the pref just written.
			UpdateMoney();
			UnityEngine.PlayerPrefs.SetInt("shopExtraHeartContainer", 1);
			Shop.extraHeartContainer = true;
		}
		if (selectedItem == 2 && Shop.itemWand == false && currentMoney >= 35) {
			UnityEngine.PlayerPrefs.SetInt("money", currentMoney - 35);
			UpdateMoney();
			UnityEngine.PlayerPrefs.SetInt("shopItemWand", 1);
			Shop.itemWand = true;
		}
		if (selectedItem == 3 && Shop.goldHand == false && currentMoney >= 65) {
			UnityEngine.PlayerPrefs.SetInt("money", currentMoney - 65);
			UpdateMoney();
			UnityEngine.PlayerPrefs.SetInt("shopGoldHand", 1);
			Shop.goldHand = true;
		}
		if (selectedItem == 4 && Shop.ring == false && currentMoney >= 111) {
			UnityEngine.PlayerPrefs.SetInt("money", currentMoney - 111);
			UpdateMoney();
			UnityEngine.PlayerPrefs.SetInt("shopRing", 1);
			Shop.ring = true;
		}
		if (selectedItem == 5 && Shop.pipe == false && currentMoney >= 222) {
			UnityEngine.PlayerPrefs.SetInt("money", currentMoney - 222);
			UpdateMoney();
			UnityEngine.PlayerPrefs.SetInt("shopPipe", 1);
			Shop.pipe = true;
		}
		if (selectedItem == 6 && Shop.key == false && currentMoney >= 234) {
			UnityEngine.PlayerPrefs.SetInt("money", currentMoney - 234);
			UpdateMoney();
			UnityEngine.PlayerPrefs.SetInt("shopKey", 1);
			Shop.key = true;
		}
	}
	
	/// <summary>
	/// Called from the quit button and from Escape on the main panel.
	/// </summary>
	public virtual void QuitGame () {
		UnityEngine.Application.Quit();
	}

}
