/*
 * Runs the main menu's flow from the mode panel to truck selection to level select. Counter tracks
 * which of four trucks is shown, from 1 to 4. Next and Back step it, showing one truck model and
 * enabling Select only when that truck is free or its PlayerPrefs unlock flag is "T". Update
 * writes the matching truck id to "Truckk" every frame. The static IsClick flag, set by
 * PLayUi.next before it loads this scene, makes Start open level select directly.
 */
using UnityEngine.UI;
using UnityEngine;

public class MainUiControl : MonoBehaviour
{
	public GameObject MODCANVAS;
	float timer;
	public	GameObject Loading;
	public Button Selectt,Nextt,BackB;
	public GameObject TruckSelection;
	public GameObject Truck1;
	public GameObject Truck2;
	public GameObject Truck3;
	public GameObject Truck4;
	public GameObject Lock;
	public GameObject levelSelect;
	public static bool IsClick;
	int Counter;

	public void Backk(){
		levelSelect.SetActive (false);
		TruckSelection.SetActive (true);
		AdsManager.Instance.ShowStartApp ();
	}
	public void Backk2(){
		TruckSelection.SetActive (false);
		MODCANVAS.SetActive (true);
		AdsManager.Instance.ShowStartApp ();
	}

	void Start ()
	{
		Lock.SetActive (false);
		Loading.SetActive (false);
		levelSelect.SetActive (false);
		TruckSelection.SetActive (false);
		Truck2.SetActive (false);
		Truck3.SetActive (false);
		Counter = 0;
		// Restores normal time, since the gameplay scene may have left timeScale at 0 before
		// returning here.
		Time.timeScale = 1;
		if (IsClick == true) {
			levelSelect.SetActive(true);
			MODCANVAS.SetActive(false);
			IsClick=false;
		}
	}


	public void RateUs(){
		Application.OpenURL ("market://details?id=com.example.truckgame");
	}
	public void ChampionMod(){
		// Counter starts at 1, so Update stores truck 1 and the first Next click moves to 2.
		Counter = 1;
		Truck1.SetActive (true);
		Truck2.SetActive (false);
		Truck3.SetActive (false);
		Truck4.SetActive (false);
		// Truck one is always open, whatever truck was on show when the player left.
		Lock.SetActive (false);
		Selectt.interactable = true;
		Nextt.interactable = true;
		BackB.interactable = false;
		MODCANVAS.SetActive (false);
		TruckSelection.SetActive (true);

	}
	public void More(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void FreeMod()
	{
		// Free mode skips truck and level selection and stores truck id 4 directly.
		PlayerPrefs.SetInt ("Truckk",4);
		Application.LoadLevel (2);
		Loading.SetActive (true);
		AdsManager.Instance.ShowInterstitial ();
	}



	/// <summary>
	/// Counter values 2, 3 and 4 show trucks 2, 3 and 4, unlocked by TruckOne, TruckTwo and
	/// TruckThree respectively. Past 4 no branch matches, and the clamp puts Counter back to 4, so
	/// extra clicks change nothing.
	/// </summary>
	public void Next(){
		Counter++;
		if (Counter == 2) {
			BackB.interactable=true;
			Truck1.SetActive(false);Truck2.SetActive(true);Truck3.SetActive(false);Truck4.SetActive(false);
			Selectt.interactable=false;
			Lock.SetActive(true);
			if(PlayerPrefs.GetString("TruckOne").Equals("T")){
				Lock.SetActive(false);
				print ("Truck2");
				Selectt.interactable=true;
			}

		}
		if (Counter == 3) {
			Truck1.SetActive(false);Truck2.SetActive(false);Truck3.SetActive(true);Truck4.SetActive(false);
			Selectt.interactable=false;
			Lock.SetActive(true);
			if(PlayerPrefs.GetString("TruckTwo").Equals("T")){
				Lock.SetActive(false);
				print ("Truck3");
				Selectt.interactable=true;
			}
		}
		if (Counter == 4) {
			Truck1.SetActive(false);Truck2.SetActive(false);Truck3.SetActive(false);Truck4.SetActive(true);
			Selectt.interactable=false;
			Lock.SetActive(true);
			if(PlayerPrefs.GetString("TruckThree").Equals("T")){
				Selectt.interactable=true;
				Lock.SetActive(false);
			}
			Nextt.interactable=false;
		}
		if (Counter>4) {
			Counter=4;
		}	
	}

	/// <summary>
	/// Mirrors Next in reverse. Counter 1 always shows the free first truck and disables Back, and
	/// the clamp keeps extra clicks from going below 1.
	/// </summary>
	public void Back(){
		Counter--;
		if(Counter==3){
			Nextt.interactable=true;
			Truck1.SetActive(false);Truck2.SetActive(false);Truck3.SetActive(true);Truck4.SetActive(false);
			Selectt.interactable=false;
			Lock.SetActive(true);
			if(PlayerPrefs.GetString("TruckTwo").Equals("T")){
				Lock.SetActive(false);
				Selectt.interactable=true;
			}
		}
		if(Counter==2){
			Truck1.SetActive(false);Truck2.SetActive(true);Truck3.SetActive(false);Truck4.SetActive(false);
			Selectt.interactable=false;
			Lock.SetActive(true);
			if(PlayerPrefs.GetString("TruckOne").Equals("T")){
				Lock.SetActive(false);
				Selectt.interactable=true;
			}
		}
		if (Counter == 1) {
			Truck1.SetActive(true);Truck2.SetActive(false);Truck3.SetActive(false);Truck4.SetActive(false);
			Selectt.interactable=true;
			BackB.interactable=false;
			Lock.SetActive(false);
		}
		if (Counter< 1) {
			Counter=1;
		}	
	}

	public void Select()
	{

		TruckSelection.SetActive (false);
		levelSelect.SetActive (true);
	}
	/// <summary>
	/// Truck ids follow Counter, except that the fourth truck stores 5, while FreeMod stores 4.
	/// Counter 0 writes nothing, so the last stored id stays.
	/// </summary>
	void Update(){
		if (Counter == 1 ) {
			PlayerPrefs.SetInt ("Truckk",1);
		}
		if (Counter == 2 ) {
			PlayerPrefs.SetInt ("Truckk",2);
		}
		if (Counter == 3 ) {
			PlayerPrefs.SetInt ("Truckk",3);
		}
		if (Counter == 4 ) {
			PlayerPrefs.SetInt ("Truckk",5);
		}
	}
}
