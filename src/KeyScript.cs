/*
 * Downloads the text at url, key.txt by default, and once the request finishes renames this object
 * to that text.
 */
using System;
using System.Collections;
using UnityEngine;

/*
СКРИПТ ДЛЯ ЗАМЕНЫ НАЗВАНИЯ НА KEY.TXT!
*/

[Serializable]
public class KeyScript : MonoBehaviour
{
	public string url;

	public KeyScript()
	{
		url = "key.txt";
	}

	public virtual IEnumerator Start()
	{
		WWW www = new WWW(url);
		yield return www;
		gameObject.name = www.text;
	}

	public virtual void Main()
	{
	}
}
