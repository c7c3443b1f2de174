/*
 * Each frame, aligns this object's x with the world x at fraction vectorX across the gui camera's
 * view (0 left edge, 1 right edge), shifted by xPosition.
 */
using UnityEngine;

public class InterfacePosition : MonoBehaviour {
	public float xPosition;
	public GameObject gui;
	public float vectorX;

	public void Update () {
		Vector3 viewportPoint = new Vector3(vectorX, 1f, 0.25f);
		Vector3 newPosition = transform.position;
		newPosition.x = gui.camera.ViewportToWorldPoint(viewportPoint).x + xPosition;
		transform.position = newPosition;
	}
}
