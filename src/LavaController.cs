  /*
   * Keeps two lava segments leapfrogging under the main camera. Once the camera passes the older
   * segment, a new one is spawned 74 units past it and chained to the newer one, and the older
   * segment is destroyed. Each frame the lava and its sound show only for texture sets 2 and 3,
   * and set 3 gets the second lava texture.
   */
  using UnityEngine;

public class LavaController : MonoBehaviour {

	public Transform lavaTrans_0;
	public Transform lavaTrans_1;
	public GameObject lavaPrefab;
	
	public Texture2D[] lavaTexture = new Texture2D[2];
	
	private Transform mainCam;
	
	// Use this for initialization
	public virtual void  Start () {
		mainCam = GameObject.FindGameObjectWithTag("MainCamera").transform;
	}
	
	// Update is called once per frame
	public virtual void  Update () {
		float lava_0_x = lavaTrans_0.GetComponent<Water>().StartX;
		
		// With the old segment at StartX 0, the swap fires once the camera x passes 52.
		if(mainCam.transform.position.x > lava_0_x+37+15)
		{
			Transform newLava;
			
			newLava = ((GameObject)Instantiate(lavaPrefab, new Vector3(0, 0, -1), Quaternion.identity)).transform;
			
			newLava.GetComponent<Water>().StartX = 74+lava_0_x;
			newLava.GetComponent<Water>().waveBefore = lavaTrans_1;
			
			Destroy(lavaTrans_0.gameObject);
			
			lavaTrans_0 = lavaTrans_1;
			lavaTrans_1 = newLava;
		}
	
		if(GlobalTextures.globalTexturesNum != 2 && GlobalTextures.globalTexturesNum != 3)
		{
			lavaTrans_0.gameObject.SetActive(false);
			lavaTrans_1.gameObject.SetActive(false);
			this.audio.volume = 0;
		}
		else
		{
			lavaTrans_0.gameObject.SetActive(true);
			lavaTrans_1.gameObject.SetActive(true);
			this.audio.volume = 1;
		}
		
		if(GlobalTextures.globalTexturesNum == 3)
		{
			lavaTrans_0.gameObject.renderer.material.mainTexture = lavaTexture[1];
			lavaTrans_1.gameObject.renderer.material.mainTexture = lavaTexture[1];
		}
	}
}
