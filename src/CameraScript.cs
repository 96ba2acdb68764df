/*
 * Orbits this camera around the target's starting position at 20 degrees per second, but only
 * while the static Came flag stays true.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
	public GameObject target;
	Vector3 Point;
	public static bool Came;

	void Start ()
	{
		Came = true;
		this.Point = this.target.transform.position;
		this.transform.LookAt (this.Point);
	}

	void Update ()
	{
		if (Came == true) {
			this.transform.RotateAround (this.Point, Vector3.up, 20f * Time.deltaTime);
		}
	}
}
