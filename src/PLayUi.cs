/*
 * Handles the in-game buttons: Pause stops time and shows the pause canvas, Play resumes, and
 * Restart, Home and next load scenes by build index. Escape returns to scene 0. next sets
 * MainUiControl.IsClick so the menu opens on level select.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PLayUi : MonoBehaviour {
	public GameObject PauseCanvas;
	public GameObject NextCanvas;

		// Use this for initialization
		void Start () {
		Time.timeScale = 1;
		PauseCanvas.SetActive (false);
		NextCanvas.SetActive (false);
		}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel (0);
		}
	
	}
	public void Pause()
	{
		AdsManager.Instance.ShowUnityAdd (true);
		// Pauses time-based motion and physics until Play sets the scale back to 1.
		Time.timeScale = 0;
		PauseCanvas.SetActive (true);
	}
	public void Play()
	{
		Time.timeScale = 1;
		PauseCanvas.SetActive (false);
	}
	public void Restart()
	{
		PauseCanvas.SetActive (false);
		Application.LoadLevel (1);
	}
	public void Home()
	{
		Application.LoadLevel (0);
	}
	public void next()
	{
		Application.LoadLevel (0);
		MainUiControl.IsClick = true;
	}
	public void RateUs(){
		Application.OpenURL ("market://details?id=com.example.truckgame");
	}
}
