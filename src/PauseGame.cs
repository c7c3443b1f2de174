/*
 * Escape freezes time and shows the pause and back panels. A click or touch over the NGUI object
 * named CONTINUE restores the saved time scale and hides both panels. MENU sets time back to 1,
 * empties the Treasures and Enemys pools and loads the menu scene.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {

	private float oldTimeScale;
	
	private bool paused;
	private bool touching;
	
	public GameObject pauseObj;
	public GameObject backObj;
	
	private UICamera guiSelect;
	
	public virtual void  Start (){
		guiSelect = (UICamera)GameObject.Find("NGUICamera").GetComponent("UICamera");
	}

    public virtual void  Update (){	
	    if(Input.GetKeyDown(KeyCode.Escape) && paused == false){
		    paused = true;
		    // The previous scale is saved so that CONTINUE returns to it rather than to 1.
		    oldTimeScale = Time.timeScale;
		    Time.timeScale = 0;
		    
		    pauseObj.SetActive(true);
		    backObj.SetActive(true);
	    }
	    
	    if(Input.GetMouseButtonDown(0) || Input.touchCount > 0)
			if(UICamera.hoveredObject != null){
				if(UICamera.hoveredObject.name == "CONTINUE")
				{
					paused = false;
					Time.timeScale = oldTimeScale;
					pauseObj.SetActive(false);
					backObj.SetActive(false);
				}
				if(UICamera.hoveredObject.name == "MENU")
				{
					Time.timeScale = 1;
					pauseObj.SetActive(false);
					DespawnEverything();
					Application.LoadLevel("menu");
				}
			}
    }
    
    public virtual void DespawnEverything()
	{
		PathologicalGames.PoolManager.Pools["Treasures"].DespawnAll();
		PathologicalGames.PoolManager.Pools["Enemys"].DespawnAll();
	}
}
