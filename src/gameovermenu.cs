/// <summary>
/// Handles input on the game-over screen. W reloads the current scene, and a click or new touch on
/// the retry or menu button empties both object pools before loading that scene.
/// </summary>
[System.Serializable]
public class gameovermenu : UnityEngine.MonoBehaviour {
	private UICamera guiSelect;
	private bool touching;

	public virtual void Start () {
		guiSelect = (UICamera)UnityEngine.GameObject.Find("NGUICamera").GetComponent(typeof(UICamera));
	}
	
	public virtual void Update () {
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.W))
		{
			string scene = UnityEngine.Application.loadedLevelName;
			UnityEngine.Application.LoadLevel(scene);
		}
		// The touching latch makes a held touch act only once and resets only when no finger is
		// down; mouse clicks skip the latch.
		if (UnityEngine.Input.GetMouseButtonDown(0) || (UnityEngine.Input.touchCount > 0 && touching == false))
		{
			touching = true;
			if (UICamera.hoveredObject  != null) {
				if (UICamera.hoveredObject.name == "retry") {
					DespawnEverything();
					UnityEngine.Application.LoadLevel("game");
				}
			if (UICamera.hoveredObject.name == "menu") {
					DespawnEverything();
					UnityEngine.Application.LoadLevel("menu");
				}
			}
		}
		if (UnityEngine.Input.touchCount == 0) {
			touching = false;
		}
	}
	
	/// <summary>
	/// Returns every object in the Treasures and Enemys pools before a scene change.
	/// </summary>
	public virtual void DespawnEverything () {
		PathologicalGames.PoolManager.Pools["Treasures"].DespawnAll();
		PathologicalGames.PoolManager.Pools["Enemys"].DespawnAll();
	}
	
	public virtual void ResetMusic () {
		if (UnityEngine.GameObject.Find("musicmanager")) {
			StartCoroutine_Auto(((musicmanager)UnityEngine.GameObject.Find("musicmanager").GetComponent(typeof(musicmanager))).ResetTrack());
		}
	}

}
