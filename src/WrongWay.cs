/*
 * Shows a wrong-way warning texture while the car is faster than 40 and inside a trigger tagged
 * Reverse. Each frame it also turns this object to face the object tagged CheckOfPoint.
 */
using UnityEngine;
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class WrongWay : MonoBehaviour
{
    public GUITexture theGuiObject;
    public int Kmh;
    public bool DirectColl;
    public Transform target;
    public Vector3 direction;

    public virtual void Start()
    {
        GameObject obj = GameObject.Find("GuiText Wrong way");
        theGuiObject = obj.guiTexture;
    }

    public virtual void Update()
    {
        // The car and its MagnVel are looked up by name every frame, and the speed is unboxed to
        // an int.
        GameObject car = GameObject.Find("Car(Clone)");
        Component script = car.GetComponent("Drivetrain");
        Kmh = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(script, "MagnVel"));
        if (Kmh > 40 && DirectColl)
            theGuiObject.enabled = true;
        else
            theGuiObject.enabled = false;
        GameObject marker = GameObject.FindWithTag("CheckOfPoint");
        target = marker.transform;
        transform.LookAt(target);
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Reverse")
        {
            // One flag, not a count, so leaving any Reverse trigger clears it.
            DirectColl = true;
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Reverse")
        {
            DirectColl = false;
        }
    }
}
