using UnityEngine;

/// <summary>
/// Clicks cycle in threes: the second shows the cockpit image, the third hides it and resets the
/// count.
/// </summary>
public class CamHandl : MonoBehaviour {
	int Counter;
	public GameObject CockPitImage;

		// Use this for initialization
		void Start () {
		CockPitImage.SetActive (false);
		}
	

	// Update is called once per frame
	void Update () {
	
	}
	public void Click(){
		Counter++;
		if(Counter==2){
			CockPitImage.SetActive (true);
		}
		if(Counter == 3){
			Counter = 0;
			CockPitImage.SetActive(false);
		}
	}
}
