// Stand-in for the NGUI widgets that src/ uses (UILabel, UITexture, UICamera). Not NGUI's code;
// written from what src/ calls. Nothing is drawn: the widgets keep their text, texture and colour.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
	public Color color = Color.white;
}

public class UICamera : MonoBehaviour {
	/// <summary>
	/// The widget under the pointer; the host sets it.
	/// </summary>
	public static GameObject hoveredObject;
}
