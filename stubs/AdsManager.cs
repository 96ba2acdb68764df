// Stand-in for the game's ad front: the ad networks behind it can't be had here, so it shows no ad
// and logs which one was asked for.
using System.Collections.Generic;

public class AdsManager {
	public static readonly AdsManager Instance = new AdsManager ();
	public readonly List<string> Asked = new List<string> ();

	public void ShowInterstitial () {
		Asked.Add ("Interstitial");
	}

	public void ShowStartApp () {
		Asked.Add ("StartApp");
	}

	public void ShowUnityAdd (bool value) {
		Asked.Add ("Unity");
	}

	public void ShowHeyzappadd () {
		Asked.Add ("Heyzap");
	}
}
