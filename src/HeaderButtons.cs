/*
 * Each GUI pass draws, with style1, a top-left texture button that opens a web page and a
 * top-right button that toggles fullscreen. Without btnTexture it logs an error every pass and
 * draws nothing.
 */
using System;
using UnityEngine;

/*
СКРИПТ ЗА ССЫЛКИ!
*/

[Serializable]
public class HeaderButtons : MonoBehaviour
{
	public GUISkin style1;

	public Texture btnTexture;

	public Texture btnTexture2;

	public virtual void OnGUI()
	{
		GUI.skin = style1;
		if (!btnTexture)
		{
			Debug.LogError("Please assign a texture on the inspector");
		}
		else
		{
			if (GUI.Button(new Rect(-10, -10, 250, 50), btnTexture))
			{
				Application.OpenURL("http://www.arcade-portal.example/mad-rush.php");
			}
			if (GUI.Button(new Rect((Screen.width - 80), -10, 80, 70), btnTexture2))
			{
				Screen.fullScreen = !Screen.fullScreen;
			}
		}
	}

	public virtual void Main()
	{
	}
}
