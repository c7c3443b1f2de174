[System.Serializable]
public class mobilecontrolgui : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject[] gui = new UnityEngine.GameObject[3];

	public virtual void Start () {
		// Stored size is 0 to 2 and becomes 1 to 3 here. Only the matching control set is kept;
		// any other value keeps gui[2].
		int guiSize = UnityEngine.PlayerPrefs.GetInt("guisize");
		guiSize++;
		if (guiSize == 1) {
			Destroy(gui[1]);
			Destroy(gui[2]);
		} else if (guiSize == 2) {
			Destroy(gui[0]);
			Destroy(gui[2]);
		} else {
			Destroy(gui[0]);
			Destroy(gui[1]);
		}
	}
}
