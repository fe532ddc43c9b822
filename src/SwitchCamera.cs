/*
 * On Start, stores the object named Camera2 in Cam2, or null if none exists.
 */
using System;
using UnityEngine;

[Serializable]
public class SwitchCamera : MonoBehaviour
{
	public GameObject Cam2;

	public virtual void Start()
	{
		Cam2 = GameObject.Find("Camera2");
	}

	public virtual void Main()
	{
	}
}
