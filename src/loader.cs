/// <summary>
/// Runs once at startup: it sets up ads unless the full version is set, shows the cursor, caps the
/// frame rate at 60 and loads the menu.
/// </summary>
[System.Serializable]
public class loader : UnityEngine.MonoBehaviour {
	
	public virtual void Start () {
		if (Version.fullVersion == false) {
			AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
			AdBuddizBinding.CacheAds();	
		}
		UnityEngine.Screen.showCursor = true;
		UnityEngine.Application.targetFrameRate = 60;
		UnityEngine.Application.LoadLevel("menu");
	}
}
