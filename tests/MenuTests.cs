using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Frames {
	readonly MenuScene menu;
	MainUiControl Ui => menu.Ui;

	public MenuTests () {
		menu = new MenuScene ();
	}

	[Fact]
	public void MenuStartHidesThePanelsAndOpensOnLevelsAfterNext () {
		// A zero time scale still lets Engine.Frame call Start; the menu's start is expected to
		// put it back to 1.
		Time.timeScale = 0;
		Frame ();
		Assert.Equal (1, Time.timeScale);
		Assert.True (Ui.MODCANVAS.activeSelf);
		Assert.DoesNotContain (new[] { Ui.Lock, Ui.Loading, Ui.levelSelect, Ui.TruckSelection, Ui.Truck2, Ui.Truck3 }, g => g.activeSelf);
		// With IsClick set, a new menu is expected to open on level selection and clear the flag.
		MainUiControl.IsClick = true;
		Engine.NewScene ();
		MainUiControl ui = new MenuScene ().Ui;
		Frame ();
		Assert.True (ui.levelSelect.activeSelf);
		Assert.False (ui.MODCANVAS.activeSelf);
		Assert.False (MainUiControl.IsClick);
	}

	[Fact]
	public void TruckChoiceWalksTheLockedTrucksAndStoresTheShownOne () {
		Frame ();
		Ui.ChampionMod ();
		Frame ();
		Assert.True (Ui.TruckSelection.activeSelf && Ui.Truck1.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Truckk"));
		GameObject[] trucks = { Ui.Truck2, Ui.Truck3, Ui.Truck4 };
		int[] stored = { 2, 3, 5 };
		for (int i = 0; i < 3; i++) {
			Ui.Next ();
			Frame ();
			Assert.True (trucks[i].activeSelf && Ui.Lock.activeSelf);
			Assert.False (Ui.Selectt.interactable);
			Assert.Equal (stored[i], PlayerPrefs.GetInt ("Truckk"));
		}
		Assert.False (Ui.Nextt.interactable);
		// Three Back presses walk from the fourth truck to the first, where Back turns off and
		// Select on.
		Ui.Back ();
		Ui.Back ();
		Ui.Back ();
		Frame ();
		Assert.True (Ui.Truck1.activeSelf && Ui.Selectt.interactable);
		Assert.False (Ui.BackB.interactable || Ui.Lock.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Truckk"));
		Ui.Select ();
		Assert.True (Ui.levelSelect.activeSelf);
		Assert.False (Ui.TruckSelection.activeSelf);
	}

	[Fact]
	public void AnUnlockedTruckCanBeSelectedAndBackStopsAtTheFirst () {
		// Flagging TruckTwo opens the truck shown after two Next presses; the next one stays
		// locked.
		PlayerPrefs.SetString ("TruckTwo", "T");
		Frame ();
		Ui.ChampionMod ();
		Ui.Next ();
		Ui.Next ();
		Assert.False (Ui.Lock.activeSelf);
		Assert.True (Ui.Selectt.interactable);
		Ui.Next ();
		Assert.True (Ui.Lock.activeSelf);
		Ui.Back ();
		Assert.True (Ui.Truck3.activeSelf && Ui.Selectt.interactable && Ui.Nextt.interactable);
		Assert.False (Ui.Lock.activeSelf);
		// From the third truck, the last of these three presses finds the first truck already
		// shown, so Next then shows the second.
		Ui.Back ();
		Ui.Back ();
		Ui.Back ();
		Ui.Next ();
		Assert.True (Ui.Truck2.activeSelf);
		Ui.Next ();
		Ui.Next ();
		Ui.Backk2 ();
		Ui.ChampionMod ();
		Assert.True (Ui.Truck1.activeSelf && Ui.Selectt.interactable && Ui.Nextt.interactable);
		Assert.False (Ui.Lock.activeSelf || Ui.BackB.interactable);
	}

	[Fact]
	public void MenuBackStepsToTruckSelectionThenTheModeMenu () {
		Frame ();
		Ui.ChampionMod ();
		Ui.Select ();
		Ui.Backk ();
		Assert.True (Ui.TruckSelection.activeSelf);
		Assert.False (Ui.levelSelect.activeSelf);
		Ui.Backk2 ();
		Assert.True (Ui.MODCANVAS.activeSelf);
		Assert.False (Ui.TruckSelection.activeSelf);
		// Two StartApp asks and nothing else are expected over this whole sequence.
		Assert.Equal (new[] { "StartApp", "StartApp" }, AdsManager.Instance.Asked);
	}

	[Fact]
	public void FreeModeLoadsTheRaceWithTruckFour () {
		Frame ();
		Ui.FreeMod ();
		Frame ();
		Assert.Equal (4, PlayerPrefs.GetInt ("Truckk"));
		Assert.Equal (2, Engine.SceneAsked);
		Assert.True (Ui.Loading.activeSelf);
		Assert.Equal (new[] { "Interstitial" }, AdsManager.Instance.Asked);
	}

	[Fact]
	public void StoreLinksOpenTheirAddresses () {
		Ui.RateUs ();
		Assert.Equal ("market://details?id=com.example.truckgame", Engine.UrlOpened);
		Ui.More ();
		Assert.Equal ("https://play.google.com/store/apps/developer?id=Example+Studio", Engine.UrlOpened);
		Engine.UrlOpened = null;
		new GameObject ("PlayUi").AddComponent<PLayUi> ().RateUs ();
		Assert.Equal ("market://details?id=com.example.truckgame", Engine.UrlOpened);
	}

	[Fact]
	public void LevelLocksOpenTheLevelsFlaggedT () {
		for (int i = 2; i <= 10; i++) {
			// Only level 5 is flagged F; level 1 gets no flag.
			PlayerPrefs.SetString ("Level" + i, i == 5 ? "F" : "T");
		}
		Frame ();
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		for (int i = 2; i <= 10; i++) {
			// Each button and its LockImage child are expected to disagree: open with the lock
			// hidden, or closed with it shown.
			Assert.Equal (i != 5, menu.Lev (i).GetComponent<Button> ().interactable);
			Assert.Equal (i == 5, menu.Lev (i).transform.FindChild ("LockImage").gameObject.activeSelf);
		}
	}

	[Fact]
	public void LevelChoiceLoadsTheRaceAfterThreeSeconds () {
		Frame ();
		menu.Levels.level1 (3);
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		Assert.True (menu.Levels.Loading.activeSelf);
		// The click came at engine time 0.25; eleven quarter-second frames reach 3.0 and the
		// twelfth 3.25, so the load and its ad are expected only after a three-second wait.
		Frame (11);
		Assert.Equal (-1, Engine.SceneAsked);
		Assert.Empty (AdsManager.Instance.Asked);
		Frame ();
		Assert.Equal (2, Engine.SceneAsked);
		Assert.Equal (new[] { "Interstitial" }, AdsManager.Instance.Asked);
	}

	[Fact]
	public void LevelPagesSwitchWithThePageButton () {
		LEvelHandler levels = menu.Levels;
		Image page = levels.LevelSButon.GetComponent<Image> ();
		// No frame runs, so both pages start active as Scenes.Wire made them; each click is
		// expected to swap them and the button's sprite.
		levels.NextClick ();
		Assert.True (levels.SecondLevels.activeSelf);
		Assert.False (levels.FirstLevels.activeSelf);
		Assert.Same (levels.FirstImg, page.sprite);
		levels.NextClick ();
		Assert.True (levels.FirstLevels.activeSelf);
		Assert.False (levels.SecondLevels.activeSelf);
		Assert.Same (levels.SecndImg, page.sprite);
	}
}
