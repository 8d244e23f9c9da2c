using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

/// <summary>
/// Persists across scene loads so OnLevelWasLoaded keeps firing and bannerView can still be
/// destroyed after leaving the lobby.
/// </summary>
public class BannerAd : MonoBehaviour
{

	private BannerView bannerView;

	// Use this for initialization
	private void Start ()
	{
		DontDestroyOnLoad (gameObject);
	}

	private void OnLevelWasLoaded (int level)
	{
		// Either the UnlimitedPlays or the RemovedAds flag suppresses all banner handling.
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("UnlimitedPlays") == 1) {
			return;
		}
		if (PlayerPrefs.GetInt ("RemovedAds") == 1) {
			return;
		}
		// The banner exists only in the LOBBY scene; any other scene hides and destroys it.
		if (Application.loadedLevelName == "LOBBY") {
			RequestBanner ();
		} else {
			if (bannerView != null) {
				bannerView.Hide ();
				bannerView.Destroy ();
			}
		}
	}

	/// <summary>
	/// Shows the banner ad.
	/// </summary>
	private void RequestBanner ()
	{
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("UnlimitedPlays") == 1) {
			return;
		}
		if (PlayerPrefs.GetInt ("RemovedAds") == 1) {
			return;
		}
		// Create a 320x50 banner at the bottom of the screen.
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		bannerView = new BannerView (adUnitId, AdSize.Banner, AdPosition.Bottom);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder ().Build ();
		// Load the banner with the request.
		bannerView.LoadAd (request);
	}
}
