/*
 * Implements a pickup that turns to face the Main Camera every frame. A car entering plays its
 * sound, hides it and destroys it a second later, and Money pickups add MoneyValue to the saved
 * Dollar$ total.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Pickups : MonoBehaviour
{
	public GameObject cam;

	public Transform target;

	public bool Tire;

	public bool Money;

	public int MoneyValue;

	private int Dollar;

	/// <summary>
	/// Starts null, which reads as false, and is set true on the first car entry so later entries
	/// skip the sound and destroy.
	/// </summary>
	private object bing;

	private bool check;

	public Pickups()
	{
		MoneyValue = 1;
	}

	public virtual void Start()
	{
		cam = GameObject.Find("Main Camera");
		target = cam.transform;
	}

	public virtual void Update()
	{
		transform.LookAt(target);
	}

	public virtual IEnumerator OnTriggerEnter(Collider trigger)
	{
		bool byCar = trigger.collider.tag == "Car" || trigger.collider.tag == "Car_Dangerous";
		if (byCar)
		{
			if (!RuntimeServices.ToBool(bing))
			{
				audio.Play();
				renderer.enabled = false;
				bing = true;
				yield return new WaitForSeconds(1);
				Destroy(gameObject);
			}
		}
		// check limits the Dollar$ credit to once per pickup instance, and only a car collects it.
		if (Money && !check && byCar)
		{
			// Runs after the one-second wait for the first car entry. A stored 5 with MoneyValue 1
			// becomes 6.
			Dollar = PlayerPrefs.GetInt("Dollar$") + MoneyValue;
			PlayerPrefs.SetInt("Dollar$", Dollar);
			check = true;
		}
	}

	public virtual void Main()
	{
	}
}
