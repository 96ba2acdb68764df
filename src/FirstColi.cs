using UnityEngine;

public class FirstColi : MonoBehaviour {
	public GameObject Collider1;
	public GameObject LevelComplete;
		// Use this for initialization
		void Start () {
		// The other collider stays off until a truck passes this trigger, so the two are met in
		// order.
		Collider1.GetComponent<BoxCollider> ().enabled = false;
		LevelComplete.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider Other){
		if (Other.gameObject.tag == "Truck") {
			Collider1.GetComponent<BoxCollider> ().enabled = true;
		}
	}
}
