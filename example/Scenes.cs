// The engine's part: builds in code what the game's scenes hold, each script's public fields set as
// the scene sets them. It holds no game logic.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu, scene 0.
/// </summary>
public class MenuScene {
	public readonly MainUiControl Ui;
	public readonly LEvelHandler Levels;

	public MenuScene () {
		Ui = new GameObject ("MainUi").AddComponent<MainUiControl> ();
		Levels = new GameObject ("Levels").AddComponent<LEvelHandler> ();
		Levels.Loading = Scenes.Wire (Ui).Loading;
		Scenes.Wire (Levels).LevelSButon.gameObject.AddComponent<Image> ();
		for (int i = 1; i <= 10; i++) {
			GameObject level = Lev (i);
			level.AddComponent<Button> ().interactable = i == 1;
			new GameObject ("LockImage").transform.parent = level.transform;
		}
	}

	/// <summary>
	/// Level i's button: LEvelHandler.Lev1 to Lev10.
	/// </summary>
	public GameObject Lev (int i) {
		return (GameObject)typeof (LEvelHandler).GetField ("Lev" + i).GetValue (Levels);
	}
}

/// <summary>
/// The race, scene 2: the route runs from a start point through the checkpoint chain's six poses,
/// with the gates and the tunnel on it.
/// </summary>
public class RaceScene {
	public readonly RCCAIWaypointsContainer Route;
	public readonly RCCAICarController[] Trucks = new RCCAICarController[4];
	public readonly PlayerPosition Player;
	public readonly BoxCollider Truck;
	public readonly PLayUi Ui;
	public readonly MoveTo Traffic;
	public readonly ChainHandler Chain;
	public readonly FirstColi FirstGate;
	public readonly LastColli LastGate;
	public readonly LightHandler Tunnel;
	public readonly CameraRotate Spinner;
	public readonly CameraScript Orbit;
	public readonly CamHandl Cockpit;
	static readonly Vector3[] route = {
		new Vector3 (800, 100, 1200), new Vector3 (586.72f, 93.87f, 1132.9f), new Vector3 (222.82f, 108.87f, 1054.2f), new Vector3 (409.816f, 105.37f, 671.82f),
		new Vector3 (647.816f, 108.24f, 673.65f), new Vector3 (980.346f, 118.6f, 561f), new Vector3 (1140.03f, 106.6f, 541.6f)
	};

	public RaceScene () {
		Route = new GameObject ("Waypoints").AddComponent<RCCAIWaypointsContainer> ();
		Route.waypoints.AddRange (route.Select (p => At (new GameObject ("Waypoint"), p).transform));
		for (int i = 0; i < 4; i++) {
			Trucks[i] = new GameObject ("AI truck " + (i + 1)) { tag = "Vehicl" }.AddComponent<RCCAICarController> ();
		}
		GameObject truck = At (new GameObject ("Truck") { tag = "Truck" }, route[0] + new Vector3 (0, 0, -100));
		Truck = truck.AddComponent<BoxCollider> ();
		RCCCarControllerV2 car = truck.AddComponent<RCCCarControllerV2> ();
		car.FrontLeftWheelCollider = Child (truck, "FrontLeftWheel", new Vector3 (-1, 0.5f, 1.5f));
		Player = Scenes.Wire (truck.AddComponent<PlayerPosition> ());
		Ui = Scenes.Wire (new GameObject ("PlayUi").AddComponent<PLayUi> ());

		GameObject traffic = At (new GameObject ("Traffic") { tag = "Trafic" }, new Vector3 (0, 100, 0));
		traffic.AddComponent<BoxCollider> ();
		traffic.AddComponent<NavMeshAgent> ().speed = 10;
		Traffic = traffic.AddComponent<MoveTo> ();
		Traffic.goal = new[] { At (new GameObject ("Goal"), new Vector3 (0, 100, 50)).transform, At (new GameObject ("Goal"), new Vector3 (50, 100, 50)).transform };
		for (int i = 0; i < 4; i++) {
			Child (traffic, "Wheel", Vector3.zero).gameObject.tag = "Wheel";
		}

		Chain = Trigger<ChainHandler> (route[0]);
		Scenes.Wire (Chain);
		FirstGate = Trigger<FirstColi> (route[2]);
		LastGate = Trigger<LastColli> (route[5]);
		FirstGate.LevelComplete = LastGate.LEvelComplet = Player.LevelComplete;
		FirstGate.Collider1 = LastGate.gameObject;
		LastGate.SencndColi = FirstGate.gameObject;
		Tunnel = Scenes.Wire (Trigger<LightHandler> (route[3]));
		Spinner = new GameObject ("MenuCamera").AddComponent<CameraRotate> ();
		Orbit = At (new GameObject ("StartCamera"), route[0] + new Vector3 (0, 5, -120)).AddComponent<CameraScript> ();
		Orbit.target = truck;
		Cockpit = Scenes.Wire (new GameObject ("CameraButton").AddComponent<CamHandl> ());
	}

	/// <summary>
	/// Moves the player's truck onto its next waypoint, delivering OnTriggerEnter to each enabled
	/// trigger that it enters there, and plays a frame.
	/// </summary>
	public void Drive () {
		Vector3 from = Truck.transform.position, to = Route.waypoints[Player.currentWaypoint].position;
		Truck.transform.position = to;
		foreach (BoxCollider trigger in new MonoBehaviour[] { Chain, FirstGate, LastGate, Tunnel }.Select (t => t.GetComponent<BoxCollider> ())) {
			Vector3 at = trigger.transform.position;
			if (trigger.enabled && Vector3.Distance (to, at) < 5 && Vector3.Distance (from, at) >= 5) {
				trigger.gameObject.SendMessage ("OnTriggerEnter", Truck);
			}
		}
		Engine.Frame ();
	}

	static GameObject At (GameObject g, Vector3 position) {
		g.transform.position = position;
		return g;
	}

	static Transform Child (GameObject parent, string name, Vector3 localPosition) {
		Transform child = new GameObject (name).transform;
		child.parent = parent.transform;
		child.localPosition = localPosition;
		return child;
	}

	static T Trigger<T> (Vector3 position) where T : MonoBehaviour, new() {
		GameObject g = At (new GameObject (typeof (T).Name), position);
		g.AddComponent<BoxCollider> ().size = new Vector3 (10, 10, 10);
		return g.AddComponent<T> ();
	}
}

public static class Scenes {
	/// <summary>
	/// Sets each public field of the script still empty to a new object named after it, as the
	/// scene's references would.
	/// </summary>
	public static T Wire<T> (T script) where T : MonoBehaviour {
		foreach (FieldInfo field in typeof (T).GetFields ().Where (f => !f.IsStatic && f.GetValue (script) == null)) {
			object value = field.FieldType == typeof (Sprite) ? new Sprite () : new GameObject (field.Name);
			if (value is GameObject g && field.FieldType != typeof (GameObject)) {
				value = typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (field.FieldType).Invoke (g, null);
			}
			field.SetValue (script, value);
		}
		return script;
	}
}
