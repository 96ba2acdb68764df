using UnityEngine;

public class LevelsTexture : MonoBehaviour {

		// Use this for initialization
		void Start () {
		// "Level" holds the number saved from the level menu, starting at 1.
		if (PlayerPrefs.GetInt ("Level") == 1) {
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
