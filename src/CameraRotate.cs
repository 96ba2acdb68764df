using UnityEngine;

public class CameraRotate:MonoBehaviour {
	float rotateSpeed=30f;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		// Spins in place about the world down axis at 30 degrees per second, independent of frame
		// rate.
		transform.RotateAround (transform.position, -Vector3.up, Time.deltaTime * rotateSpeed);	
	}
}
