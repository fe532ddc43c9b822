/*
 * Follows one of five preset targets found by name at Start, Camera target 01 to 05, which must
 * all exist. Update applies the preset of any held key 1 to 6, eases toward that target's yaw and
 * height, and looks at it. LateUpdate runs after Update, so with MouseOrbit on it replaces that
 * placement with an orbit built from accumulated mouse input.
 */
using System;
using UnityEngine;

/// <summary>
/// Generic Camera controller which will follow player car and provide 
/// seamless change between different angles
/// Camera can be set to move around the car using the mouse.
/// </summary>

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SpringFollowCameraGeneric : MonoBehaviour
{
	public float xSpeed;

	public float ySpeed;

	public int yMinLimit;

	public int yMaxLimit;

	public float speed;

	/// <summary>
	/// Holds the orbit yaw in degrees, seeded from the starting rotation and grown by mouse X in
	/// LateUpdate.
	/// </summary>
	private float x;

	/// <summary>
	/// Holds the orbit pitch, seeded and updated likewise from mouse Y.
	/// </summary>
	private float y;

	public GameObject Cam;

	public Transform target;

	public Transform ExtCamera;

	public Transform IntCamera;

	public Transform WhellsCamera;

	public Transform RoadCamera;

	public Transform TopCamera;

	public float distance;

	public float height;

	public float heightDamping;

	public float rotationDamping;

	public bool MouseOrbit;

	public SpringFollowCameraGeneric()
	{
		xSpeed = 180f;
		ySpeed = 90f;
		yMinLimit = 180;
		speed = 0.14f;
		distance = 10f;
	}

	public virtual void Start()
	{
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		Cam = GameObject.Find("Camera target 01");
		// The initial target is Camera target 01, the same object later stored as ExtCamera.
		target = Cam.transform;
		ExtCamera = GameObject.Find("Camera target 01").transform;
		IntCamera = GameObject.Find("Camera target 02").transform;
		WhellsCamera = GameObject.Find("Camera target 03").transform;
		RoadCamera = GameObject.Find("Camera target 04").transform;
		TopCamera = GameObject.Find("Camera target 05").transform;
	}

	public virtual void LateUpdate()
	{
		if (target && MouseOrbit)
		{
			// Scaled by 0.02, so with xSpeed 180 one unit of mouse X adds 3.6 degrees.
			x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
			y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
			if (y <= yMaxLimit)
			{
				y = yMaxLimit;
			}
			if (y >= yMinLimit)
			{
				y = yMinLimit;
			}
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			// Places the camera distance units behind the target along the orbit rotation.
			Vector3 position = rotation * new Vector3(0, 0, -distance) + target.position;
			transform.rotation = rotation;
			transform.position = position;
		}
	}

	public virtual void Update()
	{
		// GetKey stays true while held, so a preset is reapplied every frame; with several keys
		// held, the later check wins.
		if (Input.GetKey("1"))
		{
			MouseOrbit = false;
			target = ExtCamera;
			distance = 5.04f;
			height = 0.99f;
			heightDamping = 7f;
			rotationDamping = 2f;
		}
		if (Input.GetKey("2"))
		{
			MouseOrbit = false;
			target = IntCamera;
			distance = 1;
			height = 0;
			heightDamping = 30;
			rotationDamping = 100;
		}
		if (Input.GetKey("3"))
		{
			MouseOrbit = false;
			target = WhellsCamera;
			distance = 1;
			height = 0;
			heightDamping = 30;
			rotationDamping = 100;
		}
		if (Input.GetKey("4"))
		{
			MouseOrbit = false;
			target = RoadCamera;
			distance = 1;
			height = 0;
			heightDamping = 30;
			rotationDamping = 100;
		}
		if (Input.GetKey("5"))
		{
			MouseOrbit = false;
			target = TopCamera;
			distance = 13.05f;
			height = 5.17f;
			heightDamping = 30;
			rotationDamping = 2.5f;
		}
		if (Input.GetKey("6"))
		{
			MouseOrbit = true;
			target = ExtCamera;
			distance = 5.04f;
			height = 0.99f;
			heightDamping = 7f;
			rotationDamping = 2f;
			// Swings the camera about the target's vertical axis by mouse X times speed degrees,
			// only in frames where key 6 is held.
			transform.RotateAround(target.position, Vector3.up, Input.GetAxis("Mouse X") * speed);
		}
		if (!target)
		{
			return;
		}
		float targetAngle = target.eulerAngles.y;
		float targetHeight = target.position.y + height;
		float currentAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// Damping times deltaTime is the share of the gap closed this frame: rotationDamping 2 at
		// 0.02 s closes 4 percent of the remaining yaw.
		currentAngle = Mathf.LerpAngle(currentAngle, targetAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, targetHeight, heightDamping * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler(0, currentAngle, 0);
		// The camera stands distance units behind the target along the eased yaw, and its height
		// is then replaced by the eased height.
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
