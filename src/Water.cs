using UnityEngine;

/// <summary>
/// One lava segment of LavaController. It stands at StartX and keeps the surface height of
/// waveBefore, the segment to its left, so the lava runs on without a step.
/// </summary>
public class Water : MonoBehaviour {

	public float StartX;
	public Transform waveBefore;

	public virtual void Update () {
		Vector3 position = transform.position;
		position.x = StartX;
		if (waveBefore) position.y = waveBefore.position.y;
		transform.position = position;
	}
}
