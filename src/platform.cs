/// <summary>
/// Randomly shows its pickup child and destroys itself once it is 32 units behind the main camera
/// on x.
/// </summary>
[System.Serializable]
public class platform : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject pickup;
	public bool canSpawnPickup = true;
	private UnityEngine.GameObject cam;

	public virtual void Start () {
		cam = UnityEngine.GameObject.Find("Main Camera");
		if (pickup != null && canSpawnPickup == true) {
			// Range(1, 11) on ints yields 1 to 10, so the pickup shows with a one-in-ten chance.
			int randomSpawner = UnityEngine.Random.Range(1, 11);
			if (randomSpawner == 4) {
				pickup.SetActive(true);
			} else {
				pickup.SetActive(false);
			}
		}
		if (canSpawnPickup == false) {
			pickup.SetActive(false);
		}
	}
	
	public virtual void Update () {
		if (transform.position.x < cam.transform.position.x - 32) {
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
