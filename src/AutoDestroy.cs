/*
 * Destroys its game object eight seconds after Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AutoDestroy : MonoBehaviour
{

	public virtual System.Collections.IEnumerator Start()
	{
		yield return new WaitForSeconds(8F);
		Destroy(gameObject);
	}
}
