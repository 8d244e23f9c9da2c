using UnityEngine;

/// <summary>
/// On "_SettingsManager": applies settings chosen in the settings window.
/// </summary>
public class SettingsManager : MonoBehaviour {
	/// <summary>
	/// Camera sensitivity, 0 to 1 from the settings knob. Stored under "AimSensitivity" when
	/// _save is set (the knob reads it from PlayerPrefs, ClientMemory syncs the same key), and
	/// given to the orbit camera in game scenes.
	/// </summary>
	public void SetMouseSensitivity(float _value, bool _save) {
		if (_save) {
			ClientMemory.Set("AimSensitivity", _value);
			PlayerPrefs.SetFloat("AimSensitivity", _value);
		}

		if (Application.loadedLevel > 0 && Camera.main != null && Camera.main.GetComponent<OrbitCamera>() != null) {
			Camera.main.GetComponent<OrbitCamera>().SetSensitivity(_value);
		}
	}
}
