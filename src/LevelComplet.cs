using UnityEngine;

/// <summary>
/// Counts entries by objects tagged Truck.
/// </summary>
public class LevelComplet : MonoBehaviour {
	int Count;
		// Use this for initialization
		void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Truck"){
			Count++;
		}
	}
}
