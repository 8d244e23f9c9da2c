/*
 * Copies the values set in the inspector into PlayerPrefs under fixed keys when the object awakes,
 * so code anywhere else can read them by key.
 */
using UnityEngine;

public class AppSettings : MonoBehaviour
{

	public string GameName;
	public string IsFreeGame;
	public string GameVersion;
	public string AdsString;
	public string BundleNumber;
	public string IsAdmin;
	public string AppPublicKey;

	void Awake ()
	{
		
		// Awake runs before the Start of any scene object, so readers in Start already find these
		// keys.
		PlayerPrefs.SetString ("AppGameName", GameName);
		PlayerPrefs.SetString ("AppIsFree", "0");
		PlayerPrefs.SetString ("AppGameVersion", GameVersion);
		PlayerPrefs.SetString ("AppAdsString", AdsString);
		PlayerPrefs.SetString ("AppBundleNumber", BundleNumber);
		PlayerPrefs.SetString ("AppIsAdmin", IsAdmin);
		PlayerPrefs.SetString ("AppPublicKey", AppPublicKey);

	}

}
