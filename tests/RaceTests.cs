using UnityEngine;
using Xunit;

public class RaceTests : Frames {
	readonly RaceScene race;
	PlayerPosition Player => race.Player;

	public RaceTests () {
		PlayerPrefs.SetInt ("Level", 1);
		race = new RaceScene ();
	}

	void Drive (int waypoints) {
		for (int i = 0; i < waypoints; i++) {
			race.Drive ();
		}
	}

	[Fact]
	public void RaceHudPausesPlaysAndLeaves () {
		PLayUi ui = race.Ui;
		Time.timeScale = 0;
		Frame ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (ui.PauseCanvas.activeSelf || ui.NextCanvas.activeSelf);
		ui.Pause ();
		Assert.True (ui.PauseCanvas.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (new[] { "Unity" }, AdsManager.Instance.Asked);
		ui.Play ();
		Assert.False (ui.PauseCanvas.activeSelf);
		Assert.Equal (1, Time.timeScale);
		ui.Restart ();
		Assert.Equal (1, Engine.SceneAsked);
		ui.Home ();
		Assert.Equal (0, Engine.SceneAsked);
		// Clearing SceneAsked makes each later check prove that its own call or key press asked
		// for the menu.
		Engine.SceneAsked = -1;
		ui.next ();
		Assert.Equal (0, Engine.SceneAsked);
		Assert.True (MainUiControl.IsClick);
		Engine.SceneAsked = -1;
		Frame ();
		Assert.Equal (-1, Engine.SceneAsked);
		Engine.Press (KeyCode.Escape);
		Frame ();
		Assert.Equal (0, Engine.SceneAsked);
	}

	[Fact]
	public void RaceStandingCountsTheTrucksAhead () {
		// Two AI trucks are ahead of the player's zero, so the player is third of five racers.
		race.Trucks[1].totalWaypointPassed = race.Trucks[3].totalWaypointPassed = 5;
		Frame ();
		Assert.Equal ("3/5", Player.pos.text);
	}

	[Fact]
	public void RaceStandingMovesByOneEachWayAndNotOnEqualCounts () {
		// Out of control, the player's count changes only where the test sets it; equal counts
		// should leave the standing as it was.
		race.Player.GetComponent<RCCCarControllerV2> ().canControl = false;
		race.Trucks[0].totalWaypointPassed = 3;
		Frame (2);
		Assert.Equal ("2/5", Player.pos.text);
		Player.totalWaypointPassed = 3;
		Frame ();
		Assert.Equal ("2/5", Player.pos.text);
		Player.totalWaypointPassed = 4;
		Frame (2);
		Assert.Equal ("1/5", Player.pos.text);
		race.Trucks[0].totalWaypointPassed = 4;
		Frame ();
		Assert.Equal ("1/5", Player.pos.text);
	}

	[Fact]
	public void WaypointsWithinFortyUnitsArePassedAndWrapIntoLaps () {
		Frame ();
		Vector3 first = race.Route.waypoints[0].position;
		// 41 units from the first waypoint is too far; 39 counts as passed.
		race.Truck.transform.position = first + new Vector3 (0, 0, -41);
		Frame ();
		Assert.Equal (0, Player.totalWaypointPassed);
		race.Truck.transform.position = first + new Vector3 (0, 0, -39);
		Frame ();
		Assert.Equal (1, Player.currentWaypoint);
		// Six more reach the route's end: the index wraps to 0 with 7 passed and one lap done, and
		// the lap total follows Level a frame later.
		Drive (6);
		Assert.Equal (0, Player.currentWaypoint);
		Assert.Equal (7, Player.totalWaypointPassed);
		Assert.Equal (1, Player.lap);
		Assert.Equal ("1/2", Player.Lapp.text);
		PlayerPrefs.SetInt ("Level", 2);
		Frame ();
		Assert.Equal ("1/3", Player.Lapp.text);
		PlayerPrefs.SetInt ("Level", 7);
		Frame ();
		Assert.Equal ("1/4", Player.Lapp.text);
	}

	[Fact]
	public void FirstPlaceAtTheLastLapCompletesTheLevel () {
		Frame ();
		// Fourteen waypoints are two laps of seven; with every AI truck at zero the player wins.
		Drive (14);
		Assert.True (Player.LevelComplete.activeSelf);
		Assert.False (Player.LevelFailed.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ("T", PlayerPrefs.GetString ("Level2"));
		Assert.Equal (new[] { "Unity" }, AdsManager.Instance.Asked);
	}

	[Fact]
	public void ALevelOneRaceLostAtLapTwoStaysLost () {
		// One truck far ahead keeps the player from first, so lap two ends in LevelFailed with
		// time running; a later lead should change nothing.
		race.Trucks[0].totalWaypointPassed = 100;
		Frame ();
		Drive (14);
		Assert.True (Player.LevelFailed.activeSelf);
		Assert.Equal (1, Time.timeScale);
		race.Trucks[0].totalWaypointPassed = 0;
		Drive (2);
		Assert.False (Player.LevelComplete.activeSelf);
		Drive (12);
		Assert.Equal ("4/2", Player.Lapp.text);
		Assert.Equal ("1/5", Player.pos.text);
		Assert.False (Player.LevelComplete.activeSelf);
		Assert.Equal ("", PlayerPrefs.GetString ("Level2"));
		Assert.Equal (new[] { "Heyzap" }, AdsManager.Instance.Asked);
	}

	[Fact]
	public void FunUnlocksTrucksAfterLevelsTwoFourSixAndTheMenuAfterTen () {
		string[] trucks = { "TruckOne", "TruckTwo", "TruckThree" };
		for (int i = 0; i < 3; i++) {
			// Levels 2, 4 and 6 should each unlock one truck and open the next level; level 10
			// asks for the menu instead.
			PlayerPrefs.SetInt ("Level", 2 * i + 2);
			Player.Fun ();
			Assert.Equal ("T", PlayerPrefs.GetString (trucks[i]));
			Assert.Equal ("T", PlayerPrefs.GetString ("Level" + (2 * i + 3)));
			Assert.Equal (2 * i + 3, PlayerPrefs.GetInt ("Level"));
		}
		PlayerPrefs.SetInt ("Level", 10);
		Player.Fun ();
		Assert.Equal (0, Engine.SceneAsked);
	}

	[Fact]
	public void NothingAdvancesWhileTheCarCannotBeControlled () {
		Player.GetComponent<RCCCarControllerV2> ().canControl = false;
		Frame ();
		Drive (14);
		Assert.Equal (0, Player.totalWaypointPassed);
		Assert.Equal (0, Player.lap);
		Assert.Equal ("", Player.Lapp.text);
	}

	[Fact]
	public void HittingTrafficFailsTheLevelAndStopsTime () {
		Frame ();
		// Traffic's collider is handed straight to the player's trigger; this failure, unlike the
		// lost race, stops time.
		Enter (Player, race.Traffic.GetComponent<BoxCollider> ());
		Frame ();
		Assert.True (Player.LevelFailed.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (new[] { "Heyzap" }, AdsManager.Instance.Asked);
	}
}
