/*
 * Retags its own object as Checked when an object tagged Car or Car_Dangerous enters its trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class CheckTag : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Car" || other.gameObject.tag == "Car_Dangerous")
		{
			gameObject.tag = "Checked";
		}
	}

	public virtual void Main()
	{
	}
}
