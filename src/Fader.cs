/*
 * Stretches GUI laid out for screenWidth by screenHeight to the real screen. An 800 by 600 layout
 * on a 1600 by 900 screen scales by 2 and 1.5.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Fader : MonoBehaviour
{
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		// Converting to float keeps the division from truncating.
		Vector2 scale = new Vector2(Screen.width / UnityBuiltins.parseFloat(screenWidth), Screen.height / UnityBuiltins.parseFloat(screenHeight));
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scale.x, scale.y, 1f));
	}

	public virtual void Main()
	{
	}
}
