/*
 * Advances a checkpoint chain: when a car enters, NextTarget is tagged CheckOfPoint and this
 * object Checked; NextTarget must be assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class NextCheckGO : MonoBehaviour
{
	public Transform NextTarget;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Car" || other.gameObject.tag == "Car_Dangerous")
		{
			NextTarget.tag = "CheckOfPoint";
			gameObject.tag = "Checked";
		}
	}

	public virtual void Main()
	{
	}
}
