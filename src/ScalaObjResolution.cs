/*
 * Every frame scales Oggetto to half the screen size using integer division, so a width of 1365
 * gives 682.
 */
using System;
using UnityEngine;

[Serializable]
public class ScalaObjResolution : MonoBehaviour
{
	public Transform Oggetto;

	public virtual void Start()
	{ }

	public virtual void Update()
	{
		Oggetto.transform.localScale = new Vector3(Screen.width / 2, Screen.height / 2, 1);
	}

	public virtual void Main()
	{
	}
}
