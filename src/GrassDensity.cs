using UnityEngine;

/// <summary>
/// Four tick boxes in order None, Low, Medium, High, read from the GrassDensity key.
/// </summary>
public class GrassDensity : MonoBehaviour
{
	public GameObject[] Checkboxes;
	public string currentSetting = string.Empty;

	private bool isDueSettingChange;

	// Use this for initialization
	void Start ()
	{
		this.ChangeSetting (ClientMemory.GetString ("GrassDensity"));
	}

	/// <summary>
	/// The choice is stored under GrassDensity. Because Start also calls this, loading raises the
	/// pending flag too.
	/// </summary>
	public void ChangeSetting (string setting)
	{
		this.currentSetting = setting;
		ClientMemory.Set ("GrassDensity", setting);
		isDueSettingChange = true;
		
		for (int i = 0; i < this.Checkboxes.Length; i++) {
			this.Checkboxes [i].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = false;
		}
		if (currentSetting == "None") {
			this.Checkboxes [0].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = true;
		} else if (currentSetting == "Low") {
			this.Checkboxes [1].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = true;
		} else if (currentSetting == "Medium") {
			this.Checkboxes [2].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = true;
		} else if (currentSetting == "High") {
			this.Checkboxes [3].transform.FindChild ("Tick").GetComponent<GUITexture> ().enabled = true;
		}
	}

	void LateUpdate ()
	{
		if (!isDueSettingChange) {
			return;
		}
		isDueSettingChange = false;
		// The density of the active terrain's details (grass), when the scene has a terrain.
		if (Terrain.activeTerrain != null) {
			if (this.currentSetting == "None") {
				Terrain.activeTerrain.detailObjectDensity = 0f;
			} else if (this.currentSetting == "Low") {
				Terrain.activeTerrain.detailObjectDensity = 0.25f;
			} else if (this.currentSetting == "Medium") {
				Terrain.activeTerrain.detailObjectDensity = 0.5f;
			} else if (this.currentSetting == "High") {
				Terrain.activeTerrain.detailObjectDensity = 1f;
			}
		}
	}
}
