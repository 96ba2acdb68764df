/*
 * Tracks the player's race. A child NavMeshAgent aligned with the front wheel plans a path to the
 * current waypoint, and coming within nextWaypointPassRadius advances the waypoint, total and lap
 * counts. Each frame the player's totalWaypointPassed is compared with four tagged AI cars to keep
 * a race position from 1 to 5. When the lap target for the stored level is reached, first place
 * unlocks progress through Fun and shows LevelComplete, while any other place shows LevelFailed.
 * Touching a Trafic trigger shows LevelFailed and stops time.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPosition : MonoBehaviour {
	public GameObject LevelComplete;
	public GameObject LevelFailed;
	bool IsRewarded;
	private RCCCarControllerV2 carController;									// Main RCC.
	private Rigidbody rigid;													// Rigidbody.
	private RCCAIWaypointsContainer waypointsContainer;							// Waypoint container for determining next navigation point.
	GameObject[] AICars;
	int[] AI2;
	public Text Lapp;
	/// <summary>
	/// Starts at first place. Each AI car that gets ahead in waypoints adds one, and each car
	/// passed back removes one.
	/// </summary>
	int posi=1;

	public int currentWaypoint = 0;												// Current waypoint.
	private Vector3 tempWaypoint;												// Temporary waypoint for inverse transforming.
	public int nextWaypointPassRadius = 40;										// Distance for passing next waypoint.
	public int lap;																// Current lap.
	public int totalWaypointPassed;												// Total waypoints that passed.
	private NavMeshAgent navigator;												// Main navigator.
	private GameObject navigatorObject;											// Main Object for nav mesh agent.
	public Text pos;
	float resltMAg;
	bool IsAhead;
	bool IsAhead1;
	bool IsAhead2;
	bool IsAhead3;
	bool IsCollide;
	bool IsFailed;
	// Use this for initialization
	void Start () {
		IsFailed = false;
		IsRewarded = false;
		LevelFailed.SetActive (false);
		LevelComplete.SetActive (false);
		carController = GetComponent<RCCCarControllerV2>();
		rigid = GetComponent<Rigidbody> ();
		waypointsContainer = FindObjectOfType (typeof(RCCAIWaypointsContainer)) as RCCAIWaypointsContainer;
		// The agent sits on its own child object at the car's origin, and Update repositions it
		// every frame.
		navigatorObject = new GameObject("Navigator");
		navigatorObject.transform.parent = transform;
		navigatorObject.transform.localPosition = Vector3.zero;
		
		navigatorObject.AddComponent<NavMeshAgent>();
		navigatorObject.GetComponent<NavMeshAgent> ().radius = 1f;
		navigatorObject.GetComponent<NavMeshAgent> ().speed = 1f;
		navigatorObject.GetComponent<NavMeshAgent> ().height = 1f;
		// In Unity avoidance, lower values take precedence, so 99 makes other agents unlikely to
		// yield to this one.
		navigatorObject.GetComponent<NavMeshAgent>().avoidancePriority = 99;
		
		navigator = navigatorObject.GetComponent<NavMeshAgent>();
	}
		// Update is called once per frame
		void Update () {
		// A Trafic hit is only flagged in the trigger and acted on here, where time is stopped.
		if (IsCollide == true) {
			IsCollide = false;
			LevelFailed.SetActive (true);
			AdsManager.Instance.ShowHeyzappadd ();
			Time.timeScale = 0;
		}
			// Keeps the navigator at the front wheel's height and forward offset, centred
			// sideways.
			navigator.transform.localPosition = new Vector3 (0, carController.FrontLeftWheelCollider.transform.localPosition.y, carController.FrontLeftWheelCollider.transform.localPosition.z);
			
			// The cars are searched every frame. Indices 0 to 3 are read, so four objects tagged
			// Vehicl are needed.
			AICars=GameObject.FindGameObjectsWithTag("Vehicl");

			// Each IsAhead flag lets one car count once. posi rises when that car first passes
			// more waypoints than the player, and falls only when the player gets ahead of it
			// again; equal totals change nothing. Example: two cars ahead gives 3/5.
			if (totalWaypointPassed<AICars [0].GetComponent<RCCAICarController> ().totalWaypointPassed && !IsAhead) {
				posi++;
				IsAhead=true;
			}else if(totalWaypointPassed>AICars [0].GetComponent<RCCAICarController> ().totalWaypointPassed && IsAhead){
				IsAhead=false;
				posi--;
			}

			if (totalWaypointPassed<AICars [1].GetComponent<RCCAICarController> ().totalWaypointPassed && !IsAhead1) {
				posi++;
				IsAhead1=true;
			}else if(totalWaypointPassed>AICars [1].GetComponent<RCCAICarController> ().totalWaypointPassed && IsAhead1){
				IsAhead1=false;
				posi--;
			}

			if (totalWaypointPassed<AICars [2].GetComponent<RCCAICarController> ().totalWaypointPassed && !IsAhead2) {
				posi++;
				IsAhead2=true;
			}else if(totalWaypointPassed>AICars [2].GetComponent<RCCAICarController> ().totalWaypointPassed && IsAhead2){
				IsAhead2=false;
				posi--;
			}

			if (totalWaypointPassed<AICars [3].GetComponent<RCCAICarController> ().totalWaypointPassed && !IsAhead3) {
				posi++;
				IsAhead3=true;
			}else if(totalWaypointPassed>AICars [3].GetComponent<RCCAICarController> ().totalWaypointPassed && IsAhead3){
				IsAhead3=false;
				posi--;
			}

			
			if (pos != null) {
			pos.text=posi.ToString()+"/5";
			}
		}
	
	/// <summary>
	/// Navigation is skipped while the controller forbids driving, so waypoints, laps and results
	/// don't advance then.
	/// </summary>
	void FixedUpdate () {
			if (!carController.canControl)
				return;


			Navigation ();
		}
	
	void Navigation(){
		if (!waypointsContainer) {
			Debug.LogError ("Waypoints Container Couldn't Found!");
			return;
		} else if (waypointsContainer && waypointsContainer.waypoints.Count < 1) {
			Debug.LogError ("Waypoints Container Doesn't Have Any Waypoints!");
			return;
		}
		
		
		// The waypoint is moved to the car's own height before converting to local space, so its
		// magnitude is a flat distance.
		tempWaypoint = transform.InverseTransformPoint (new Vector3 (waypointsContainer.waypoints [currentWaypoint].position.x, transform.position.y, waypointsContainer.waypoints [currentWaypoint].position.z));
		float steer = Mathf.Clamp (transform.InverseTransformDirection (navigator.desiredVelocity).x * 1.5f, -1, 1);
		navigator.SetDestination (waypointsContainer.waypoints [currentWaypoint].position);
		
		// Example: with the default radius of 40, coming within 40 units moves on to the next
		// waypoint. After the last one it wraps to 0 and lap rises, so lap counts completed laps.
		if (tempWaypoint.magnitude < nextWaypointPassRadius) {
			currentWaypoint++;
			totalWaypointPassed++;
			if (currentWaypoint >= waypointsContainer.waypoints.Count) {
				currentWaypoint = 0;
				lap++;
				print ("Lap"+lap);
				
			}
		}
		
		// Level 1 needs 2 laps, level 2 needs 3 and any other level 4, and only first place wins.
		if (PlayerPrefs.GetInt ("Level") == 1) {
			if (lap == 2 && posi == 1 && IsFailed == false) {
				// FixedUpdate stops running while timeScale is 0, so once time stops here this
				// method isn't called again.
				Time.timeScale=0;
				// IsRewarded keeps the unlock and its ad to once per race.
				if(IsRewarded==false){
					Fun();
					IsRewarded=true;
				}
				LevelComplete.SetActive (true);
			} else if(lap == 2 && posi>1){
				// The failure ad is shown once, and time is not stopped on this path; IsFailed also
				// keeps a lost race from being won later in the lap.
				if(IsFailed==false){
					IsFailed=true;
					AdsManager.Instance.ShowHeyzappadd ();}
				LevelFailed.SetActive(true);
			}
		}
		else if (PlayerPrefs.GetInt ("Level") == 2) {
			if (lap == 3 && posi == 1 && IsFailed == false) {
				Time.timeScale=0;
				if(IsRewarded==false){
					Fun();
					IsRewarded=true;
				}
				LevelComplete.SetActive (true);
			} else if(lap == 3 && posi>1){
				if(IsFailed==false){
					IsFailed=true;
					AdsManager.Instance.ShowHeyzappadd ();}
				LevelFailed.SetActive(true);
			}
		} else {
				if (lap == 4 && posi == 1 && IsFailed == false) {
				Time.timeScale=0;
				if(IsRewarded==false){
					Fun();
					IsRewarded=true;
				}
					LevelComplete.SetActive (true);
			} else if(lap == 4 && posi>1){
				if(IsFailed==false){
					IsFailed=true;
					AdsManager.Instance.ShowHeyzappadd ();}
				LevelFailed.SetActive(true);
			}
		}
		// The lap display uses the same per-level targets as the win check.
		if (PlayerPrefs.GetInt ("Level") == 1) {
			Lapp.text=lap+"/2";
		}
		else if(PlayerPrefs.GetInt ("Level") == 2){
			Lapp.text=lap+"/3";
		}
		else{
			Lapp.text=lap+"/4";
		}
	}
	public void AdsUinty(){
		AdsManager.Instance.ShowUnityAdd (false);
	}
	/// <summary>
	/// This only raises a flag, and Update acts on it in the next frame.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Trafic") {
			IsCollide =true;
		}
	}

	/// <summary>
	/// Moves the stored level up by one and sets the matching LevelN flag that LEvelHandler reads.
	/// Finishing levels 2, 4 and 6 also sets TruckOne, TruckTwo and TruckThree, which MainUiControl
	/// uses to unlock trucks two, three and four. Finishing level 10 loads scene 0 instead.
	/// </summary>
	public void Fun(){
		AdsUinty ();
		print ("fun");
		if (PlayerPrefs.GetInt ("Level") == 1) {
			PlayerPrefs.SetInt ("Level" ,2);
			PlayerPrefs.SetString("Level2" ,"T");
		} else if(PlayerPrefs.GetInt ("Level") == 2){
			PlayerPrefs.SetString("TruckOne","T");
			PlayerPrefs.SetInt ("Level" ,3);
			PlayerPrefs.SetString("Level3" ,"T");
		}else if(PlayerPrefs.GetInt ("Level") == 3){
			PlayerPrefs.SetInt ("Level" ,4);
			PlayerPrefs.SetString("Level4" ,"T");
		}else if(PlayerPrefs.GetInt ("Level") == 4){
			PlayerPrefs.SetString("TruckTwo","T");
			PlayerPrefs.SetInt ("Level" ,5);
			PlayerPrefs.SetString("Level5" ,"T");
		}else if(PlayerPrefs.GetInt ("Level") == 5){
			PlayerPrefs.SetInt ("Level" ,6);
			PlayerPrefs.SetString("Level6" ,"T");
		}else if(PlayerPrefs.GetInt ("Level") == 6){
			PlayerPrefs.SetString("TruckThree","T");
			PlayerPrefs.SetInt ("Level" ,7);
			PlayerPrefs.SetString("Level7" ,"T");
		}else if(PlayerPrefs.GetInt ("Level") == 7){
			PlayerPrefs.SetInt ("Level" ,8);
			PlayerPrefs.SetString("Level8" ,"T");
		}else if(PlayerPrefs.GetInt ("Level") == 8){
			PlayerPrefs.SetInt ("Level" ,9);
			PlayerPrefs.SetString("Level9" ,"T");
		}else if(PlayerPrefs.GetInt ("Level") == 9){
			PlayerPrefs.SetInt ("Level" ,10);
			PlayerPrefs.SetString("Level10" ,"T");
		}else if(PlayerPrefs.GetInt ("Level") == 10){
			Application.LoadLevel (0);
		}
		
	}

}
