/*
 * On Start, destroys one object named BankerSpawn if the scene holds any; otherwise does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroyDoubleObj : MonoBehaviour
{
	public virtual void Start()
	{
		GameObject bankerSpawn = GameObject.Find("BankerSpawn");
		if (bankerSpawn)
		{
			Destroy(bankerSpawn);
		}
	}

	public virtual void Main()
	{
	}
}
