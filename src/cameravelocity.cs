/*
 * Each frame, sets the attached rigidbody's x velocity to speed (10 by default, changeable through
 * receiveSpeed), leaving y and z unchanged.
 */
using UnityEngine;
using System;

[Serializable]
public class cameravelocity : MonoBehaviour
{
	public float speed;

	public cameravelocity()
	{
		this.speed = 10f;
	}

	public virtual void Update()
	{
		// Vector3 is a struct, so this is a copy that must be assigned back after editing.
		Vector3 velocity = this.rigidbody.velocity;
		velocity.x = this.speed;
		this.rigidbody.velocity = velocity;
	}

	public virtual void receiveSpeed(float theSpeed)
	{
		this.speed = theSpeed;
	}

	public virtual void Main()
	{
	}
}
