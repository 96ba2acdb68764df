/*
 * Builds a fresh RaceScene for each test, advances it with Frame and triggers colliders with
 * Enter, then checks the result. The tests cover traffic steering, the checkpoint chain, the two
 * gates, tunnel lighting and the cameras. Static values such as RenderSettings and
 * CameraScript.Came live on their types, not on the scene.
 */
using System;
using UnityEngine;
using Xunit;

public class TrackTests : Frames {
	readonly RaceScene race;

	public TrackTests () {
		// xUnit makes a new instance for every fact, so each test starts from its own scene,
		// already stepped by one frame.
		race = new RaceScene ();
		Frame ();
	}

	[Fact]
	public void TrafficFollowsItsGoalsTurnsTheWheelsAndStopsBehindTraffic () {
		MoveTo traffic = race.Traffic;
		NavMeshAgent agent = traffic.GetComponent<NavMeshAgent> ();
		// Traffic starts out driving to goal[1], not goal[0].
		Assert.Equal (traffic.goal[1].position, agent.destination);
		Assert.Equal (10, agent.speed);
		Transform wheel = GameObject.FindGameObjectsWithTag ("Wheel")[0].transform;
		// Expected wheel forward is +z tilted 50 degrees toward +y, about (0, 0.766, 0.643).
		Near (new Vector3 (0, MathF.Sin (50 * MathF.PI / 180), MathF.Cos (50 * MathF.PI / 180)), wheel.forward);
		// Putting the car 0.5 short of goal[1] resets currentPos to 0 after one frame; the
		// destination switches to goal[0] only on the next frame.
		traffic.transform.position = traffic.goal[1].position + new Vector3 (0, 0, -0.5f);
		Frame ();
		Assert.Equal (0, traffic.currentPos);
		Frame ();
		Assert.Equal (traffic.goal[0].position, agent.destination);
		// The tag is kept exactly as written, and the box sits 8 ahead and 0.5 up.
		GameObject ahead = new GameObject ("Truck ahead") { tag = "Trafic" };
		ahead.AddComponent<BoxCollider> ();
		ahead.transform.position = traffic.transform.position + new Vector3 (0, 0.5f, 8);
		Frame ();
		Assert.Equal (0, agent.speed);
	}

	[Fact]
	public void TheCheckpointMovesToItsNextPoseAndShowsTheScore () {
		ChainHandler chain = race.Chain;
		Enter (chain, race.Truck);
		Assert.Equal (race.Route.waypoints[0].position, chain.transform.position);
		Frame ();
		Assert.Equal (new Vector3 (586.72f, 93.87f, 1132.9f), chain.transform.position);
		Assert.Equal (Quaternion.Euler (90, 347.9f, 0), chain.transform.rotation);
		Assert.True (chain.TextScore.activeSelf);
		// The score text is still shown after Frame (7) and is hidden one frame later.
		Frame (7);
		Assert.True (chain.TextScore.activeSelf);
		Frame ();
		Assert.False (chain.TextScore.activeSelf);
	}

	[Fact]
	public void TheSeventhEntryPutsTheCheckpointBackAtTheFirstPose () {
		// Seven entries bring the chain back to the pose it reaches after the first entry.
		for (int i = 0; i < 7; i++) {
			Enter (race.Chain, race.Truck);
			Frame ();
		}
		Assert.Equal (new Vector3 (586.72f, 93.87f, 1132.9f), race.Chain.transform.position);
	}

	[Fact]
	public void TheFirstGateOpensTheLastWhichClosesBoth () {
		BoxCollider first = race.FirstGate.GetComponent<BoxCollider> (), last = race.LastGate.GetComponent<BoxCollider> ();
		Assert.False (last.enabled);
		Enter (race.FirstGate, race.Truck);
		Assert.True (last.enabled);
		Enter (race.LastGate, race.Truck);
		Frame ();
		Assert.False (first.enabled || last.enabled);
		Assert.False (race.LastGate.LEvelComplet.activeSelf);
	}

	[Fact]
	public void LevelCompleteShowsFromTheSecondTruckEntryOn () {
		Enter (race.LastGate, race.Truck);
		// Only truck entries count, so this traffic entry and the first truck entry leave the
		// panel hidden.
		Enter (race.LastGate, race.Traffic.GetComponent<BoxCollider> ());
		Frame ();
		Assert.False (race.LastGate.LEvelComplet.activeSelf);
		Enter (race.LastGate, race.Truck);
		Frame ();
		Assert.True (race.LastGate.LEvelComplet.activeSelf);
		// Once shown, the panel comes back on the next frame even if it is hidden by hand.
		race.LastGate.LEvelComplet.SetActive (false);
		Frame ();
		Assert.True (race.LastGate.LEvelComplet.activeSelf);
	}

	[Fact]
	public void TheTunnelDimsTheLightsForTwoSeconds () {
		Enter (race.Tunnel, race.Truck);
		// Light stays at 0 and ambient at 0.3 through two Frame (1, 1) calls, then both return to
		// 0.6 on the third.
		Frame (1, 1);
		Assert.Equal (0, race.Tunnel.DirectionalLight.intensity);
		Assert.Equal (0.3f, RenderSettings.ambientIntensity);
		Frame (1, 1);
		Assert.Equal (0, race.Tunnel.DirectionalLight.intensity);
		Frame (1, 1);
		Assert.Equal (0.6f, race.Tunnel.DirectionalLight.intensity);
		Assert.Equal (0.6f, RenderSettings.ambientIntensity);
	}

	[Fact]
	public void CamerasSpinOrbitAndSwitchToTheCockpit () {
		Transform orbit = race.Orbit.transform;
		Vector3 centre = race.Truck.transform.position;
		// The orbit is still expected around the truck's old position, held in centre.
		race.Truck.transform.position = Vector3.zero;
		Frame (1, 1);
		// Spin of 37.5 degrees, orbit of 25 degrees: radius 20 gives x ≈ -8.45 and z ≈ -18.13 from
		// centre, at a height of 5.
		float spun = 37.5f * MathF.PI / 180, orbited = 25 * MathF.PI / 180;
		Near (new Vector3 (-MathF.Sin (spun), 0, MathF.Cos (spun)), race.Spinner.transform.forward);
		Near (centre + new Vector3 (-20 * MathF.Sin (orbited), 5, -20 * MathF.Cos (orbited)), orbit.position);
		Vector3 look = centre - orbit.position;
		Near (look * (1 / look.magnitude), orbit.forward);
		// Clearing the static flag Came stops the orbit on the next frame.
		CameraScript.Came = false;
		Vector3 stopped = orbit.position;
		Frame ();
		Assert.Equal (stopped, orbit.position);
		GameObject cockpit = race.Cockpit.CockPitImage;
		Assert.False (cockpit.activeSelf);
		// The cockpit image shows on the second click, hides on the third, and shows again two
		// clicks later.
		race.Cockpit.Click ();
		Assert.False (cockpit.activeSelf);
		race.Cockpit.Click ();
		Assert.True (cockpit.activeSelf);
		race.Cockpit.Click ();
		Assert.False (cockpit.activeSelf);
		race.Cockpit.Click ();
		race.Cockpit.Click ();
		Assert.True (cockpit.activeSelf);
	}
}
