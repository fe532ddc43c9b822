/*
 * Counts launches by adding one to the saved NumCaricamenti on each Start. Holding C and left
 * Shift while pressing AltGr loads the scene named in Console.
 */
using System;
using UnityEngine;

[Serializable]
public class Avvio : MonoBehaviour
{
	public string Console;

	public int numero;

	public bool ShiftPress;

	public virtual void Start()
	{
		numero = PlayerPrefs.GetInt("NumCaricamenti") + 1;
		PlayerPrefs.SetInt("NumCaricamenti", numero);
	}

	public virtual void Update()
	{
		if (Input.GetKey(KeyCode.C) && Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.AltGr))
		{
			Application.LoadLevel(Console);
		}
	}

	public virtual void Main()
	{
	}
}
