using UnityEngine;

public class MouseCursorDraw : MonoBehaviour {

	public Texture2D originalCursor;
	public int cursorSizeX = 32;
	public int cursorSizeY = 32;
	
	/// <summary>
	/// Cursor is hidden at start; touchmode defaults to 0 when the key was never saved.
	/// </summary>
	public static bool showOriginal = true;
	
	private int touchModeOn;
	
	public virtual void  Start (){
		Screen.showCursor = false;
		touchModeOn = PlayerPrefs.GetInt("touchmode");
	}
	
	public virtual void  OnGUI (){
	}
}
