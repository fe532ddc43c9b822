/*
 * Adds one to the saved NumGiocate play count each time Start runs; Console displays it.
 */
using System;
using UnityEngine;

[Serializable]
public class Contatore : MonoBehaviour
{
	public int numero;

	public virtual void Start()
	{
		numero = PlayerPrefs.GetInt("NumGiocate") + 1;
		PlayerPrefs.SetInt("NumGiocate", numero);
	}

	public virtual void Main()
	{
	}
}
