/*
 * Drives an AI vehicle along the goal transforms with a NavMeshAgent and spins every Wheel-tagged
 * object in the scene each frame. Within reachDist of the current goal it moves to the next one,
 * wrapping to index 0 after the last. A forward ray cast from height stops the agent when it hits
 * a Player or Trafic collider within distanceToTruck.
 */
using UnityEngine;

public class MoveTo : MonoBehaviour {

	public Transform[] goal;
	public int currentPos=1;
	public float reachDist = 1.0f;
	
	public float height = 0.5f;
	public float distanceToTruck = 10f;
	RaycastHit hit;
	GameObject[] Wheel;
	float wheelSpeed=50;
	NavMeshAgent agent;
	
	// Use this for initialization
	void Start () {
		agent = GetComponent<NavMeshAgent>();
		Wheel = GameObject.FindGameObjectsWithTag("Wheel");

	}
	
	void PathFollow ()
	{
		float dist = Vector3.Distance(goal[currentPos].position, transform.position);
		agent.destination = goal[currentPos].position;
		
		
		if(dist <= reachDist)
		{
			print("Enter");
			currentPos++;
		}
		
		if(currentPos >= goal.Length)
		{
			currentPos = 0;
		}
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		for (int i = 0; i < Wheel.Length; i++) {
			Wheel [i].transform.Rotate (wheelSpeed * Vector3.left);
		}
		PathFollow();
		if (Physics.Raycast (transform.position + new Vector3 (0, height, 0), transform.forward, out hit, distanceToTruck)) {
						if (hit.collider.tag == "Player" || hit.collider.tag == "Trafic") {
								agent.speed = 0;
						}
				} else {
				}
		// The ray is drawn in the editor only, for the same origin and length as the cast.
		Debug.DrawRay (transform.position + new Vector3 (0, height, 0), transform.forward * distanceToTruck, Color.blue);
	}
}
