/*
 * Moves this object through six fixed poses, one per entry of an object tagged Truck.
 * OnTriggerEnter only counts the entry and raises IsEnter. The next Update then shows the score
 * text for two seconds through the coroutine and applies the pose for the current count.
 */
using UnityEngine;
using System.Collections;

public class ChainHandler : MonoBehaviour {
	int counter;
	public GameObject TextScore;
	bool IsEnter;
		// Use this for initialization
		void Start () {
	}

	// Update is called once per frame
	void Update () {
		// The work runs in Update rather than in the trigger, so several entries in one frame all
		// add to counter, but only the pose for the final count is applied.
		if (IsEnter) {
			StartCoroutine ("ScoreText");
			IsEnter = false;
			// Counts 1 to 6 each pick a fixed pose. At 7 the count returns to 1 first, so the seventh
			// entry uses the first pose again.
			if (counter == 7) {
				counter = 1;
			}
			if (counter == 1) {
				this.gameObject.transform.position=new Vector3(586.72f,93.87f,1132.9f);
				this.gameObject.transform.rotation= Quaternion.Euler(90,347.9f,0); 
			}
			if (counter == 2) {
				this.gameObject.transform.position=new Vector3(222.82f,108.87f,1054.2f);
				this.gameObject.transform.rotation= Quaternion.Euler(90,27.8f,0); 
			}
			if (counter == 3) {
				this.gameObject.transform.position=new Vector3(409.816f,105.37f,671.82f);
				this.gameObject.transform.rotation= Quaternion.Euler(90,310.5f,0); 
			}
			if (counter == 4) {
				this.gameObject.transform.position=new Vector3(647.816f,108.24f,673.65f);
				this.gameObject.transform.rotation= Quaternion.Euler(90,235.5f,0); 
			}
			if (counter == 5) {
				this.gameObject.transform.position=new Vector3(980.346f,118.6f,561f);
				this.gameObject.transform.rotation= Quaternion.Euler(90,235.3f,0); 
			}
			if (counter == 6) {
				this.gameObject.transform.position=new Vector3(1140.03f,106.6f,541.6f);
				this.gameObject.transform.rotation= Quaternion.Euler(90,213.3f,0); 
			}
		}
	}
	void OnTriggerEnter(Collider other) {

		if (other.gameObject.tag == "Truck") {
			IsEnter = true;
			counter++;

		}
	}
	/// <summary>
	/// Shows the score text, waits two seconds of scaled time, then hides it again.
	/// </summary>
	IEnumerator ScoreText(){
		TextScore.SetActive (true);
		yield return new WaitForSeconds (2f);
		TextScore.SetActive (false);
	}
}
