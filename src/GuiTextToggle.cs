/*
 * Shows theGuiObject while a Car or Car_Dangerous object enters the trigger. It hides it when one
 * leaves, even if another such object is still inside.
 */
using System;
using UnityEngine;

[Serializable]
public class GuiTextToggle : MonoBehaviour
{
	public GUIText theGuiObject;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Car" || other.gameObject.tag == "Car_Dangerous")
		{
			theGuiObject.enabled = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Car" || other.gameObject.tag == "Car_Dangerous")
		{
			theGuiObject.enabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
