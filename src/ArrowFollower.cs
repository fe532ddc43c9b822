/*
 * Keeps this object trailing the object named TargetDirectionalArrow. Each frame it eases its yaw
 * and height toward the target's, stands distance units behind the target along that yaw, and
 * faces it.
 */
using System;
using UnityEngine;

[Serializable]
public class ArrowFollower : MonoBehaviour
{
	public GameObject Cam;

	public Transform target;

	public float distance;

	public float height;

	public float heightDamping;

	public float rotationDamping;

	public ArrowFollower()
	{
		distance = 10f;
	}

	public virtual void Start()
	{
		Cam = GameObject.Find("TargetDirectionalArrow");
		target = Cam.transform;
	}

	public virtual void Update()
	{
		if (!target)
		{
			return;
		}
		float targetAngle = target.eulerAngles.y;
		float targetHeight = target.position.y + height;
		float currentAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// Each frame closes the fraction damping × deltaTime of the gap; with damping 2 at 0.02 s,
		// 4 percent of the remaining angle.
		currentAngle = Mathf.LerpAngle(currentAngle, targetAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, targetHeight, heightDamping * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler(0, currentAngle, 0);
		transform.position = target.position;
		transform.position -= rotation * Vector3.forward * distance;
		var position = transform.position;
		position.y = currentHeight;
		transform.position = position;
		transform.LookAt(target);
	}

	public virtual void Main()
	{
	}
}
