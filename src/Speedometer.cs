/*
 * Drives a dashboard from this object's rigidbody: m/s times 3.6 gives km/h, shown as whole-number
 * text and used as the speed needle's z angle. At 10 m/s it reads 36 Kmh and turns 36 degrees.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Speedometer : MonoBehaviour
{
	public TextMesh mphDisplay;

	public GameObject mphObjArrow;

	public GameObject rpmObjArrow;

	public int RpmSet;

	public GameObject CarObj;

	public Speedometer()
	{
		RpmSet = 44;
	}

	public virtual void Update()
	{
		float speed = rigidbody.velocity.magnitude * 3.6f;
		if (mphDisplay)
		{
			mphDisplay.text = speed.ToString("F0") + " Kmh";
		}
		if (mphObjArrow)
		{
			mphObjArrow.transform.localRotation = Quaternion.Euler(mphObjArrow.transform.localEulerAngles.x, mphObjArrow.transform.localEulerAngles.y, speed);
		}
		if (rpmObjArrow)
		{
			Component drivetrain = CarObj.GetComponent("Drivetrain");
			// Drivetrain is found on CarObj by name and its rpm read by late binding, then divided
			// by RpmSet. 4400 rpm with the default 44 gives 100 degrees.
			rpmObjArrow.transform.localRotation = Quaternion.Euler(rpmObjArrow.transform.localEulerAngles.x, rpmObjArrow.transform.localEulerAngles.y, RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Division", UnityRuntimeServices.GetProperty(drivetrain, "rpm"), RpmSet)));
		}
	}

	public virtual void Main()
	{
	}
}
