/*
 * Hides the rate button on every platform except Android.
 */
using UnityEngine;

public class UpdatesPanel : MonoBehaviour {

	public GameObject RateButton;

	void Start () {
		if (Application.platform != RuntimePlatform.Android) {
			RateButton.SetActive(false);
		}
	}

}
