/*
 * Bobs the object up and down around its starting height in a sine wave, and destroys it after
 * five seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WaveSimulator : MonoBehaviour
{

	public float WaveSpeed;
	public float WaveHeight;

	public float OriginalY;

	public virtual IEnumerator Start ()
	{
		OriginalY = transform.position.y;
		yield return new WaitForSeconds(5);
		Destroy(gameObject);
	}

	public virtual void FixedUpdate()
	{
		// The height stays within OriginalY plus or minus WaveHeight.
		var NewY = OriginalY + Mathf.Sin(Time.time * WaveSpeed) * WaveHeight;
		var position = transform.position;
		position.y = NewY;
		transform.position = position;
	}

}
