// The engine's part: plays the menu, a level 1 race and the way back, clicking what a player clicks
// and driving the player's truck, and prints what the player would see. It holds no game logic.
using System;
using UnityEngine;

Console.WriteLine ("== Menu (scene 0)");
MenuScene menu = new MenuScene ();
Engine.Frame ();
Shown ("mode menu", menu.Ui.MODCANVAS);
menu.Ui.ChampionMod ();
Shown ("truck selection", menu.Ui.TruckSelection);
menu.Ui.Next ();
Engine.Frame ();
Console.WriteLine ($"Next: truck 2 {(menu.Ui.Lock.activeSelf ? "locked" : "open")}, Select {(menu.Ui.Selectt.interactable ? "enabled" : "disabled")}");
menu.Ui.Back ();
Engine.Frame ();
Console.WriteLine ($"Back: truck 1 chosen, \"Truckk\" = {PlayerPrefs.GetInt ("Truckk")}");
menu.Ui.Select ();
Shown ("level selection", menu.Ui.levelSelect);
menu.Levels.level1 (1);
Shown ("loading", menu.Levels.Loading);
while (Engine.SceneAsked != 2) {
	Engine.Frame ();
}
Console.WriteLine ($"scene asked for: {Engine.SceneAsked}; ads asked for: {string.Join (", ", AdsManager.Instance.Asked)}");

Console.WriteLine ($"== Race, level {PlayerPrefs.GetInt ("Level")}");
Engine.NewScene ();
RaceScene race = new RaceScene ();
for (int i = 0; i < 4; i++) {
	// The AI trucks start spread ahead of the player and pass a waypoint every other frame.
	race.Trucks[i].totalWaypointPassed = i;
}
Engine.Frame ();
for (int frame = 1; !race.Player.LevelComplete.activeSelf && !race.Player.LevelFailed.activeSelf; frame++) {
	race.Drive ();
	foreach (RCCAICarController truck in race.Trucks) {
		truck.totalWaypointPassed += frame % 2;
	}
	Console.WriteLine ($"waypoint {race.Player.totalWaypointPassed}: lap {race.Player.Lapp.text}, position {race.Player.pos.text}, checkpoint at {race.Chain.transform.position}");
}
Shown ("Level Complete", race.Player.LevelComplete);
Shown ("Level Failed", race.Player.LevelFailed);
Console.WriteLine ($"time scale {Time.timeScale}; ads asked for: {string.Join (", ", AdsManager.Instance.Asked)}");
race.Ui.next ();
Console.WriteLine ($"Next: scene asked for: {Engine.SceneAsked}");

Console.WriteLine ("== Menu (scene 0) again");
Engine.NewScene ();
menu = new MenuScene ();
Engine.Frame ();
Shown ("mode menu", menu.Ui.MODCANVAS);
Shown ("level selection", menu.Ui.levelSelect);
for (int i = 1; i <= 10; i++) {
	if (menu.Lev (i).GetComponent<UnityEngine.UI.Button> ().interactable) {
		Console.WriteLine ($"level {i} unlocked");
	}
}

static void Shown (string panel, GameObject g) {
	Console.WriteLine ($"{panel}: {(g.activeSelf ? "shown" : "hidden")}");
}
