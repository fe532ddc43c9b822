using System;
using UnityEngine;

[Serializable]
public class SpawnOnTime : MonoBehaviour
{
	public Transform Prefab;

	public bool AutoDestroy;

	public int DestroyTime;

	public int SpawnTime;

	public SpawnOnTime()
	{
		AutoDestroy = true;
		DestroyTime = 10;
		SpawnTime = 5;
	}

	public virtual void Start()
	{ }

	public virtual void OnTriggerEnter(Collider collision)
	{
		// A Car or Player entering marks this spawner on and starts spawning, unless it is on already.
		if ((collision.gameObject.tag == "Car" || collision.gameObject.tag == "Player") && gameObject.tag != "SpawnOn")
		{
			gameObject.tag = "SpawnOn";
			Spawn();
		}
	}

	public virtual void OnTriggerExit(Collider collision)
	{
		if (collision.gameObject.tag == "Car" || collision.gameObject.tag == "Player")
		{
			gameObject.tag = "SpawnOff";
			CancelInvoke("Spawn");
		}
	}

	/// <summary>
	/// Spawning reschedules itself every SpawnTime seconds while the tag stays SpawnOn. A car's exit
	/// sets SpawnOff and cancels the next tick.
	/// </summary>
	public virtual void Spawn()
	{
		if (gameObject.tag == "SpawnOn")
		{
			Transform spawned = (Transform)Instantiate(Prefab, transform.position, transform.rotation);
			Invoke("Spawn", SpawnTime);
			if (AutoDestroy)
			{
				// Each copy lives DestroyTime seconds, 10 by default.
				Destroy(spawned.gameObject, DestroyTime);
			}
		}
	}

	public virtual void Main()
	{
	}
}
