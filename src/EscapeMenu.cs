/*
 * Draws a button at a fixed pixel position using Skin, which loads the scene named in levelToLoad.
 */
using System;
using UnityEngine;

[Serializable]
public class EscapeMenu : MonoBehaviour
{
	public string levelToLoad;

	public GUISkin Skin;

	public virtual void OnGUI() 
	{
		GUI.skin = Skin;
		if (GUI.Button(new Rect(10, 510, 200, 60), "<< TO MENU"))
		{
			Application.LoadLevel(levelToLoad);
		}
	}

	public virtual void Main()
	{
	}
}
