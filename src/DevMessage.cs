/*
 * Listens for RemoteSettings updates from Start until destroyed; each update picks one of four
 * remote keys at random and shows that text in the panel unless it is empty.
 */
using UnityEngine;

public class DevMessage : MonoBehaviour {
	
	public GameObject PanelHolder;
	public GUIText panelText;
	
	// Use this for initialization
	void Start () {
		RemoteSettings.Updated += RemoteSettingsUpdated;
	}

	void OnDestroy () {
		RemoteSettings.Updated -= RemoteSettingsUpdated;
	}

	void RemoteSettingsUpdated()
	{
		// The int overload excludes the upper bound, so this yields 0 to 3.
		int _chooseMessage = UnityEngine.Random.Range(0, 4);	
		
		string _message = string.Empty;
		
		if(_chooseMessage == 0)
		{
			_message = RemoteSettings.GetString("DevMsg0");	
		}else if(_chooseMessage == 1)
		{
			_message = RemoteSettings.GetString("DevMsg1");	
		}else if(_chooseMessage == 2)
		{
			_message = RemoteSettings.GetString("DevMsg2");	
		}else if(_chooseMessage == 3)
		{
			_message = RemoteSettings.GetString("DevMsg3");	
		}
		
		
		if(_message != string.Empty)
		{
			PanelHolder.SetActive(true);
			panelText.text = _message;
		}
	}
}
