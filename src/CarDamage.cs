/*
 * Impacts faster than 10 in relative speed cost damageConstant times that speed. With
 * damageConstant 2 at speed 15 that is 30. The object is destroyed once health drops below zero.
 */
using System;
using UnityEngine;

[Serializable]
public class CarDamage : MonoBehaviour
{
	public float damageConstant;

	public float carHealth;

	public virtual void OnCollisionEnter(Collision col)
	{
		if (col.relativeVelocity.magnitude > 10)
		{
			carHealth -= damageConstant * col.relativeVelocity.magnitude;
		}
		if (carHealth < 0)
		{
			destroyCar();
		}
	}

	public virtual void destroyCar()
	{
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
