/*
 * Drives the online entry screen. Start connects to Photon with automatic lobby joining.
 * OnJoinedLobby shows the selectable UI, fills in the stored name or a generated guest name, and
 * sets last man standing mode. CreateNewGame writes the player's name and starting custom
 * properties, then joins a random room whose password property is 0; if none exists a new room is
 * created, and joining a room loads the lobby scene. A 45 second timer started in the lobby
 * disconnects if no room is joined, which brings back the menu with a disconnected panel.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class GenderSelectPanelPrefab : Photon.PunBehaviour
{
	public Texture2D SelectedTexture;
	public Texture2D UnselectedTexture;

    public string currentGender = string.Empty;
    public string currentMode = string.Empty;

    /// <summary>
    /// Set on the first CreateNewGame and never cleared here, so later presses are ignored.
    /// </summary>
    bool creatingNewGame;

	public Texture2D BlackTextureBG;
	public Texture2D GreyTextureBG;

	public GameObject GameModeSelectionObject;

    public GameObject SelectableGameObject;

    public GameObject ButtonsObjectHolder;

    // networked based
    public int MAX_PLAYERS = 10;
	private bool isConnectedServer;

    public GameObject ServerStatusTextObject;
    private GUIText serverText;
	// network servers and stuff
	private float TimeTilDisconnect = -1f;

	private bool connectFailed;

	private MultiplayerMemory MpMemory;

	// unity UI
	public Text NameText;
	public InputField NameTextField;
	
	void Start()
	{
		MpMemory = GameObject.Find("MEMORY").GetComponent<MultiplayerMemory>();
		
        ServerStatusTextObject.SetActive(true);
        SelectableGameObject.SetActive(false);
        serverText = ServerStatusTextObject.GetComponent<GUIText>();
        serverText.text = "Connecting...";

        SetNewGender(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("CurrentGameGender"));
        
		PhotonNetwork.autoJoinLobby = true;
		PhotonNetwork.ConnectUsingSettings("1.5");
	}

	void Update()
	{
		// -1 means no timer is running; it is reset to -1 before disconnecting, so Disconnect is
		// called only once per timer.
		if (TimeTilDisconnect != -1 && Time.time > TimeTilDisconnect)
		{
			TimeTilDisconnect = -1;
			PhotonNetwork.Disconnect();
		}
	}

	public void OnDisconnectedFromPhoton()
	{
		GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, "Back", string.Empty);
		
		Instantiate(Resources.Load("Prefabs/UI/DisconnectedPanel", typeof(GameObject)));
	}

    public override void OnJoinedLobby()
    {
        serverText = ServerStatusTextObject.GetComponent<GUIText>();
        serverText.text = "Connected online.";
		
		// Gives 45 seconds from joining the lobby to joining a room; OnJoinedRoom clears the
		// timer.
		TimeTilDisconnect = Time.time + 45;
		
		SelectableGameObject.SetActive(true);

		//set name stuff
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("PlayerName") == string.Empty)
		{
			// Range with int bounds excludes the maximum, so names run from Guest1 to Guest999998.
			int randomNum = UnityEngine.Random.Range(1, 999999);
			string randomName = "Guest" + randomNum.ToString();
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("PlayerName", randomName);

			NameText.text = randomName;
			NameTextField.text = randomName;
		}
		else
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredString obsName = (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("PlayerName");
			NameText.text = obsName; // implicit conversion
			NameTextField.text = obsName;
		}

		SetNewGender(PlayerPrefs.GetString("CurrentGameGender"));
        
		SetGameMode("lms");
    }

    void SetNewGender(string _gender)
    {
        currentGender = _gender;
    }

    public void SetGameMode(string _mode)
    {
        currentMode = _mode;

        if (_mode == "lms" && GameObject.Find("GameModeText") != null)
        {
            GameObject.Find("GameModeText").GetComponent<GUIText>().text = "Last man standing";
        }

		if (GameObject.Find("GameModeText") != null)
		{
			GameObject.Find("GameModeButton").GetComponent<GameModeAction>().currentMode = _mode;
		}
    }

    public void CreateNewGame()
    {
        if (creatingNewGame)
        {
            return;
        }

        creatingNewGame = true;

        SetPlayerProperties();

		// Only rooms whose lobby-visible password property equals 0 match; 0 as the second
		// argument puts no limit on the player count.
		Hashtable customOpts = new Hashtable() { { "password", 0 } };

		PhotonNetwork.JoinRandomRoom(customOpts, 0);
    }

    void SetPlayerProperties()
    {
		string currentName = NameTextField.text;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("PlayerName", currentName);
		PhotonNetwork.player.NickName = currentName;

		NameText.text = currentName;
		NameTextField.text = currentName;

		// These are the starting values that DeathWindowPrefab and WinWindowPrefab later read back
		// as PlayerKills, DamageDealt and KilledBy.
		Hashtable propertiesToSet = new Hashtable();
        propertiesToSet.Add("PlayerGender", currentGender);
        propertiesToSet.Add("IsReady", false);
        propertiesToSet.Add("IsAlive", true);
        propertiesToSet.Add("PlayerKills", 0);
        propertiesToSet.Add("DamageDealt", 0);
        propertiesToSet.Add("KilledBy", "Nature");
		propertiesToSet.Add("PositionKilled", -1);

        PhotonNetwork.player.SetCustomProperties(propertiesToSet, null, false);

        MultiplayerMemory.instance.playerCharacter = currentGender;
    }

    public void OnFailedToConnectToPhoton(object parameters)
	{
        serverText.text = "Connection failed.";
        connectFailed = true;
    }

    // we dont want to fail so create a new room if there aint any thanks
    public void OnPhotonRandomJoinFailed()
    {
		// The room name is a random number from 10000 to 9999999.
		string roomName = UnityEngine.Random.Range(10000, 10000000).ToString();
		
		Hashtable customOpts = new Hashtable() { { "password", 0 } };


		// Listing password in CustomRoomPropertiesForLobby exposes it to the lobby, which the
		// random join filter in CreateNewGame needs in order to match rooms created here.
		RoomOptions options = new RoomOptions() { MaxPlayers = (byte)22, CustomRoomPropertiesForLobby  = new string[] {"password"} };
		options.CustomRoomProperties = customOpts;
		
        PhotonNetwork.CreateRoom(roomName, options, null);
    }

    public void OnJoinedRoom()
    {
		TimeTilDisconnect = -1f;

		MpMemory.NextSceneToLoad = "LOBBY";
        // Scene 2 is loaded after LOBBY is saved as NextSceneToLoad in MultiplayerMemory.
        Application.LoadLevel(2);
    }
}
