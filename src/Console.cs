/*
 * Draws a stats screen from saved preferences, showing the launch and play counts kept by Avvio
 * and Contatore and an editable NewCode string. RESET wipes every saved preference, counts
 * included.
 */
using System;
using UnityEngine;

[Serializable]
public class Console : MonoBehaviour
{
	public virtual void OnGUI()
	{
		GUI.Box(new Rect(Screen.width / 2, Screen.height / 2 - 100, 250, 100), 
			"STATISTICHE" + 
			"\n\n" + 
			"Caricamenti: " + PlayerPrefs.GetInt("NumCaricamenti") + 
			"\n" + 
			"Partite: " + PlayerPrefs.GetInt("NumGiocate"));

		GUI.Box(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 100, 250, 100), "STATO\n\n " + PlayerPrefs.GetString("NewCode"));
		if (GUI.Button(new Rect(Screen.width * 0.75f - 70, Screen.height * 0.05f + 75, 140, 70), "RESET"))
		{
			DeletePlayerPrefs();
		}
		string Codice = PlayerPrefs.GetString("NewCode");
		// The field caps input at 25 characters, and its value is saved back on every OnGUI pass,
		// so edits persist as they are typed.
		Codice = GUI.TextField(new Rect(Screen.width / 2, Screen.height / 2, 250, 20), Codice, 25);
		PlayerPrefs.SetString("NewCode", Codice);
	}

	public virtual void DeletePlayerPrefs()
	{
		PlayerPrefs.DeleteAll();
	}

	public virtual void Main()
	{
	}
}
