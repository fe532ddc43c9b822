/*
 * Shows an unlock-code prompt whose text field edits the saved UnlockCarCode directly, saving it
 * on every GUI pass. Once the saved code equals Key, the field hides and "Key Correct!" shows.
 * Pressing Return also hides the field for good.
 */
using System;
using UnityEngine;

[Serializable]
public class Console2 : MonoBehaviour
{
	public bool showTextField;

	public string Key;

	public Console2()
	{
		showTextField = true;
		Key = "YOUR_UNLOCK_CODE";
	}

	public virtual void OnGUI()
	{
		bool isOn = true;
		string Codice = "Codice";
		GUI.Box(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 50, 250, 100), "INSERT UNLOCK CAR CODE" + "\n\n ");
		if (Key == PlayerPrefs.GetString("UnlockCarCode"))
		{
			GUI.Label(new Rect(Screen.width / 2 - 60, Screen.height / 2 - 20, 250, 20), "Key Correct!");
		}
		Codice = PlayerPrefs.GetString("UnlockCarCode");
		// isOn is always true, so this tests only showTextField and the code mismatch.
		if (showTextField == isOn && Key != PlayerPrefs.GetString("UnlockCarCode"))
		{
			Codice = GUI.TextField(new Rect(Screen.width / 2 - 140, Screen.height / 2, 230, 20), Codice, 25);
			PlayerPrefs.SetString("UnlockCarCode", Codice);
			if (Event.current.keyCode == KeyCode.Return)
			{
				showTextField = false;
			}
		}
	}

	public virtual void DeletePlayerPrefs()
	{
		PlayerPrefs.DeleteAll();
	}

	public virtual void Main()
	{
	}
}
