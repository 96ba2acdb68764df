/*
 * Drives the level select menu. At start, each level button from 2 to 10 whose PlayerPrefs key
 * LevelN holds "T" loses its LockImage child and becomes clickable. Clicking a level stores its
 * number under "Level", shows the loading panel, and after three seconds loads scene 2 and
 * requests an interstitial from AdsManager. NextClick flips between two pages of level buttons and
 * swaps the toggle button's sprite.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class LEvelHandler : MonoBehaviour
{
	public Sprite Lock;
	public GameObject Lev1;
	public GameObject Lev2;
	public GameObject Lev3;
	public GameObject Lev4; 
	public GameObject Lev5;
	public GameObject Lev6;
	public GameObject Lev7;
	public GameObject Lev8;
	public GameObject Lev9;
	public GameObject Lev10;
	public GameObject Loading;
	int Counter;
	public GameObject FirstLevels;
	public GameObject SecondLevels;
	public Sprite FirstImg;
	public Sprite SecndImg;
	public Button LevelSButon;
	// Use this for initialization

	void Start ()
	{ 
		// Keeps the device screen from dimming or sleeping.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Level 1 has no check here, so its button stays as set in the scene. A key that was never
		// written does not hold "T", so that level stays locked.
		if (PlayerPrefs.GetString ("Level2").Equals ("T")) {
			Lev2.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev2.GetComponent<Button> ().interactable=true;
		}
		if (PlayerPrefs.GetString ("Level3").Equals ("T")) {
			Lev3.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev3.GetComponent<Button> ().interactable=true;
		}
		if (PlayerPrefs.GetString ("Level4").Equals ("T")) {
			Lev4.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev4.GetComponent<Button> ().interactable=true;
		}
		if (PlayerPrefs.GetString ("Level5").Equals ("T")) {
			Lev5.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev5.GetComponent<Button> ().interactable=true;
		}
		if (PlayerPrefs.GetString ("Level6").Equals ("T")) {
			Lev6.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev6.GetComponent<Button> ().interactable=true;
		}
		if (PlayerPrefs.GetString ("Level7").Equals ("T")) {
			Lev7.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev7.GetComponent<Button> ().interactable=true;
		}
		if (PlayerPrefs.GetString ("Level8").Equals ("T")) {
			Lev8.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev8.GetComponent<Button> ().interactable=true;
		}
		if (PlayerPrefs.GetString ("Level9").Equals ("T")) {
			Lev9.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev9.GetComponent<Button> ().interactable=true;
		}
		if (PlayerPrefs.GetString ("Level10").Equals ("T")) {
			Lev10.transform.FindChild("LockImage").gameObject.SetActive(false);
			Lev10.GetComponent<Button> ().interactable=true;
		}
	}


	/// <summary>
	/// The level number comes from the button's click argument. PlayerPosition reads this key to
	/// pick the lap target and the next unlock.
	/// </summary>
	public void level1 (int level)
	{
		PlayerPrefs.SetInt ("Level", level);
		StartCoroutine ("LevelClick");
	}

	/// <summary>
	/// WaitForSeconds runs on scaled time, so the delay only elapses while Time.timeScale is above
	/// zero.
	/// </summary>
	IEnumerator LevelClick ()
	{ 
		Loading.SetActive (true);
		yield return new WaitForSeconds (3f);
		Application.LoadLevel (2);
		AdsManager.Instance.ShowInterstitial ();
	}
	/// <summary>
	/// The first click sets Counter to 1 and shows SecondLevels with FirstImg. The second click
	/// reaches 2, resets it to 0 and shows FirstLevels with SecndImg, so the clicks alternate
	/// between pages.
	/// </summary>
	public void NextClick(){
		Counter++;
		print (Counter);
		if (Counter == 1) {
			SecondLevels.SetActive(true);
			LevelSButon.GetComponent<Image>().sprite = FirstImg;
			FirstLevels.SetActive (false);
		}
		if (Counter == 2) {
			Counter = 0;
			FirstLevels.SetActive(true);
			SecondLevels.SetActive(false);
			LevelSButon.GetComponent<Image>().sprite = SecndImg;
		}
		if (Counter > 2) {
			Counter = 2;
		}
		if (Counter < 0) {
			Counter = 0;
		}

	
	}
}
