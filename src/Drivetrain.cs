using System;
using UnityEngine;

[Serializable]
public class Drivetrain : MonoBehaviour
{
	public bool CanGO;

	public float rpm;

	public int MagnVel;

	public virtual void Update()
	{
		// Timer.GameStart sets CanGO when the countdown ends; until then the throttle does nothing.
		if (CanGO)
		{
			rigidbody.velocity += transform.rotation * Vector3.forward * (Input.GetAxis("Vertical") * 8f * Time.deltaTime);
		}
		// Whole km/h, rounded as Speedometer shows it. rpm runs from 800 at rest to 7000 at 250 km/h.
		float speed = rigidbody.velocity.magnitude * 3.6f;
		MagnVel = (int)(speed + 0.5f);
		rpm = Mathf.Lerp(800f, 7000f, speed / 250f);
	}

	public virtual void Main()
	{
	}
}
