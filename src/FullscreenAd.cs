using UnityEngine;
using GoogleMobileAds.Api;

public class FullscreenAd : MonoBehaviour
{
	private InterstitialAd interstitial;

	// Use this for initialization
	void Start ()
	{
	}

	void OnLevelWasLoaded (int level)
	{
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("UnlimitedPlays") == 1) {
			return;
		}
		if (PlayerPrefs.GetInt ("RemovedAds") == 1) {
			return;
		}
		// After a played game, the next LOBBY or Titlescreen load clears the flag first, so the ad
		// is attempted once even if it is not loaded.
		if (PlayerPrefs.GetInt ("GameWasPlayed") == 1) {
			if (Application.loadedLevelName == "LOBBY" || Application.loadedLevelName == "Titlescreen") {
				PlayerPrefs.SetInt ("GameWasPlayed", 0);
				// Nothing is shown unless RequestShowInterstitial ran earlier and loading has
				// finished.
				if (interstitial != null && interstitial.IsLoaded ()) {
					interstitial.Show ();		// show the fullscreen ad
				}
			}
		} else if (PlayerPrefs.GetInt ("GameWasPlayed") == 0) {
			if (interstitial != null) {
				interstitial.Destroy ();
			}
		}
	}

	/// <summary>
	/// Requests and loads the interstitial.
	/// </summary>
	public void RequestShowInterstitial ()
	{
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("UnlimitedPlays") == 1) {
			return;
		}
		if (PlayerPrefs.GetInt ("RemovedAds") == 1) {
			return;
		}
		// Initialize an InterstitialAd.
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		interstitial = new InterstitialAd (adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder ().Build ();
		// Load the interstitial with the request.
		interstitial.LoadAd (request);
	}
}
