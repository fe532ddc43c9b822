/*
 * Enumerations for the controller input mode, waypoint path looping and wheel corner positions.
 */
using UnityEngine;

[HideInInspector]
public enum Controller {
	
	axis,
	
}

public enum WaypointPathType {
	
	Loop,
	
	PingPong
	
}

public enum WhellPosition{
	RightFR,
	LeftFR,
	RightRR,
	LeftRR
}
