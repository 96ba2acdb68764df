// Stand-in for the car-controller asset's classes that PlayerPosition reads: plain fields, since
// driving the cars is the engine's physics.
using System.Collections.Generic;
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public bool canControl = true;
	public Transform FrontLeftWheelCollider;
}

public class RCCAIWaypointsContainer : MonoBehaviour {
	public List<Transform> waypoints = new List<Transform> ();
}

public class RCCAICarController : MonoBehaviour {
	public int totalWaypointPassed;
}
