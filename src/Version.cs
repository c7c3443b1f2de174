using UnityEngine;

public class Version : MonoBehaviour {

	public static bool fullVersion;
	
	public bool fVersion;
	
	// Use this for initialization
	public virtual void Awake () 
	{
		// Copies the inspector value into a static so any script can read it.
		fullVersion = fVersion;
	}
}
