using UnityEngine;

/// <summary>
/// Three tick boxes in order Low, Medium, High. The choice is stored under GraphicsSetting and,
/// once per change, set as the engine's quality level.
/// </summary>
public class GraphicsQuality : MonoBehaviour
{
	public GameObject[] Checkboxes;
	public string currentSetting = string.Empty;

	private bool isDueSettingChange;

	// Use this for initialization
	void Start ()
	{
		this.DoCheckboxes (ClientMemory.GetString ("GraphicsSetting"));
	}

	public void ChangeSetting (string setting)
	{
		this.currentSetting = setting;
		this.DoCheckboxes (this.currentSetting);
		isDueSettingChange = true;
	}

	void LateUpdate ()
	{
		if (!isDueSettingChange) {
			return;
		}
		isDueSettingChange = false;
		// The engine's quality levels: 0 Fastest, 2 Simple, 5 Fantastic.
		if (this.currentSetting == "Low") {
			QualitySettings.SetQualityLevel (0);
		} else if (this.currentSetting == "Medium") {
			QualitySettings.SetQualityLevel (2);
		} else if (this.currentSetting == "High") {
			QualitySettings.SetQualityLevel (5);
		}
	}

	void DoCheckboxes (string currentSetting)
	{
		for (int i = 0; i < this.Checkboxes.Length; i++) {
			this.Checkboxes [i].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = false;
		}
		// A value other than these three leaves every box unticked and writes nothing to
		// ClientMemory.
		if (currentSetting == "Low") {
			ClientMemory.Set ("GraphicsSetting", "Low");
			this.Checkboxes [0].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = true;
		} else if (currentSetting == "Medium") {
			ClientMemory.Set ("GraphicsSetting", "Medium");
			this.Checkboxes [1].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = true;
		} else if (currentSetting == "High") {
			ClientMemory.Set ("GraphicsSetting", "High");
			this.Checkboxes [2].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = true;
		}
	}
}
