/*
 * Counts Truck entries into this trigger, then disables its own collider and the second one so
 * neither can fire again. Update shows the level-complete object once Count reaches 2.
 */
using UnityEngine;

public class LastColli : MonoBehaviour {
	int Count;
	public GameObject LEvelComplet;
	public GameObject SencndColi;
		// Use this for initialization
		void Start () {
		Count = 0;
		print (Count);
		LEvelComplet.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (Count == 2) {
			LEvelComplet.SetActive (true);
		
		}
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Truck") {
			
			Count ++;
			print (Count);
			print ("tytytytyty");
			gameObject.GetComponent<BoxCollider>().enabled = false;
			 SencndColi.GetComponent<BoxCollider>().enabled = false;
		}
	}
}
