/*
 * Keeps the device screen from sleeping, set once when this object wakes.
 */
using UnityEngine;

public class MobileNoSleepOut : MonoBehaviour {

	// Prevent sleeping
	public virtual void  Awake (){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
