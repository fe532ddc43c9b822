/*
 * Runs a splash sequence, then loads the next scene by build index. It hides guiObject2 at once,
 * fades guiObject in, holds two seconds, fades it out, fades guiObject2 in and holds two seconds,
 * awaiting each step.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class IntroFadeSequence : MonoBehaviour
{
	public GUITexture guiObject;

	public GUITexture guiObject2;

	public float fadeTime;

	public IntroFadeSequence()
	{
		fadeTime = 1f;
	}

	public virtual IEnumerator Start()
	{
		// A timer of 0 makes step infinite, so the first frame pushes i past 1 and sets alpha
		// straight to the end value.
		yield return StartCoroutine_Auto(FadeGUITexture(guiObject2, 0, Fade.Out));
		yield return StartCoroutine_Auto(FadeGUITexture(guiObject, fadeTime, Fade.In));
		yield return new WaitForSeconds(2f);
		yield return StartCoroutine_Auto(FadeGUITexture(guiObject, fadeTime, Fade.Out));
		yield return StartCoroutine_Auto(FadeGUITexture(guiObject2, fadeTime, Fade.In));
		yield return new WaitForSeconds(2f);
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	public virtual IEnumerator FadeGUITexture(GUITexture guiObject, float timer, Fade fadeType)
	{
		float start = fadeType != Fade.In ? 1f : 0;
		float end = fadeType != Fade.In ? 0 : 1f;
		float i = 0;
		float step = 1f / timer;
		while (i < 1f)
		{
			i += step * Time.deltaTime;
			// Alpha peaks at 0.5; with timer 1 and 0.25 s frames, a fade-in goes 0.125, 0.25,
			// 0.375, 0.5.
			float alpha = Mathf.Lerp(start, end, i) * 0.5f;
			Color color = guiObject.color;
			color.a = alpha;
			guiObject.color = color;
			yield return null;
		}
	}

	public virtual void Main()
	{
	}
}
