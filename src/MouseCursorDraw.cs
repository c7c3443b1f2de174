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
		// Draws the weapon's cursor centred on the mouse; GUI's y runs from the top of the screen.
		if(showOriginal && originalCursor && touchModeOn == 0){
			Vector3 mouse = Input.mousePosition;
			GUI.DrawTexture(new Rect(mouse.x-cursorSizeX/2, Screen.height-mouse.y-cursorSizeY/2, cursorSizeX, cursorSizeY), originalCursor);
		}
	}
}
