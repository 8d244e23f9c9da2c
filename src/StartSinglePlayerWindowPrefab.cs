/*
 * Runs a three-slot save list read from PlayerPrefs keys SavedGame, GameName and SavedGameDate
 * suffixed with the slot index, where an empty SavedGame marks a free slot. Selecting a filled
 * slot greys its background and shows the delete button. Deleting takes two steps:
 * DeleteSelectedCell shows the slot's confirmation objects, and ConfirmDeleteSelectedCell either
 * clears the slot and redraws or swaps back.
 */
using UnityEngine;

public class StartSinglePlayerWindowPrefab : MonoBehaviour
{
	public Texture2D BlackTransTexture;
	public Texture2D GreyTransTexture;
	public GameObject[] PlayButtons;
	public GameObject CreateButton;
	public GameObject DeleteButton;
	public GameObject[] CellNormalStatesObjects;
	public GameObject[] CellSureStatesObjects;
	/// <summary>
	/// Set on the first CreateNewGame and not cleared in this class, so later calls on the same
	/// panel return at once.
	/// </summary>
	bool creatingNewGame = false;

	public Texture2D FemaleTexture;
	public Texture2D MaleTexture;
	public Texture2D TransparentTexture;
	
	/// <summary>
	/// -1 means no cell is selected; otherwise it is a cell whose SavedGame key was non-empty when
	/// selected.
	/// </summary>
	private int selectedCellNum = -1;
	
	// Use this for initialization
	void Start ()
	{
		this.SelectNewCell (-1);
		this.RefreshPanel ();
	}
	
	public void SelectNewCell (int _cellNum)
	{
		// Is already selected?
		if (_cellNum == selectedCellNum && _cellNum != -1) {
			GameObject.Find ("CellBg " + selectedCellNum).GetComponent<GUITexture> ().texture = BlackTransTexture;
			CellNormalStatesObjects [selectedCellNum].SetActive (true);
			CellSureStatesObjects [selectedCellNum].SetActive (false);
			selectedCellNum = -1;
			_cellNum = -1;
			DeleteButton.SetActive (false);
		} else { // If not selected
			// Unselect currently selected cell
			if (selectedCellNum != -1) {
				// Any other press first clears the old selection, so this method leaves at most
				// one cell greyed.
				GameObject.Find ("CellBg " + selectedCellNum).GetComponent<GUITexture> ().texture = BlackTransTexture;
				CellNormalStatesObjects [selectedCellNum].SetActive (true);
				CellSureStatesObjects [selectedCellNum].SetActive (false);
				selectedCellNum = -1;
				DeleteButton.SetActive (false);
			}
			
			if (_cellNum == -1) {
				DeleteButton.SetActive (false);
			} else {
				// But only when the cell was chosen with an active player.
				if (PlayerPrefs.GetString ("SavedGame" + _cellNum) != string.Empty) {
					// Only a filled slot becomes selected; pressing an empty one leaves nothing
					// selected and the delete button hidden.
					selectedCellNum = _cellNum;
					GameObject.Find ("CellBg " + selectedCellNum).GetComponent<GUITexture> ().texture = GreyTransTexture;
					DeleteButton.SetActive (true);
				}
			}
		}
	}
	
	public void CreateNewGame (string _worldName)
	{
		if (creatingNewGame)
			return;
		creatingNewGame = true;
		GameObject.Find ("_Manager").GetComponent<MainMenuManager> ().ToggleWindowPanel (string.Empty, string.Empty, "GenderSelectPanel", string.Empty);
	}
	
	public void DeleteSelectedCell ()
	{
		// Indexes with selectedCellNum, so a cell must be selected.
		CellNormalStatesObjects [selectedCellNum].SetActive (false);
		CellSureStatesObjects [selectedCellNum].SetActive (true);
	}
	
	public void ConfirmDeleteSelectedCell (bool _yesOrNo)
	{
		if (_yesOrNo) {
            // Yes clears the current game ID and the slot's three keys, then unselects and redraws
            // so the slot reads Empty.
            PlayerPrefs.SetString("CurrentGameID", string.Empty);
			PlayerPrefs.SetString ("SavedGame" + selectedCellNum.ToString (), string.Empty);
			PlayerPrefs.SetString ("GameName" + selectedCellNum.ToString (), string.Empty);
			PlayerPrefs.SetInt ("SavedGameDate" + selectedCellNum.ToString (), 0);
			this.SelectNewCell (-1);
			this.RefreshPanel ();
		} else {
			CellNormalStatesObjects [selectedCellNum].SetActive (true);
			CellSureStatesObjects [selectedCellNum].SetActive (false);
		}
	}
	
	private void RefreshPanel ()
	{
		int savedGameNumber = 0;
		// Exactly three slots; the create button is shown only while fewer than three hold a game.
		for (int i = 0; i < 3; i++) {
			if (PlayerPrefs.GetString ("SavedGame" + i) == string.Empty) {
				GameObject.Find ("GameName " + i).GetComponent<GUIText> ().text = string.Empty;
				GameObject.Find ("GameDate " + i).GetComponent<GUIText> ().text = string.Empty;
				GameObject.Find ("EmptyText " + i).GetComponent<GUIText> ().text = "Empty";
				GameObject.Find ("CellGender " + i).GetComponent<GUITexture> ().texture = this.TransparentTexture;
				this.PlayButtons [i].SetActive (false);
			} else {
				GameObject.Find ("GameName " + i).GetComponent<GUIText> ().text = PlayerPrefs.GetString ("GameName" + i);
				GameObject.Find ("GameDate " + i).GetComponent<GUIText> ().text = TimeFunctions.GetReadableTimeFromUnixTime (PlayerPrefs.GetInt ("SavedGameDate" + i));
				GameObject.Find ("EmptyText " + i).GetComponent<GUIText> ().text = string.Empty;

				string gameStamp = PlayerPrefs.GetString ("SavedGame" + i);
				Texture2D targetTexture;
				// Gender is read from CurrentGender plus the game ID; any value other than male,
				// unset included, shows the female texture.
				if (PlayerPrefs.GetString ("CurrentGender " + gameStamp) == "male") {
					targetTexture = this.MaleTexture;
				} else {
					targetTexture = this.FemaleTexture;
				}
				GameObject.Find ("CellGender " + i).GetComponent<GUITexture> ().texture = targetTexture;

				this.PlayButtons [i].SetActive (true);
				savedGameNumber++;
			}
			// Resetting each slot here also closes any open delete confirmation.
			CellNormalStatesObjects [i].SetActive (true);
			CellSureStatesObjects [i].SetActive (false);
		}
		
		if (savedGameNumber < 3) {
			this.CreateButton.SetActive (true);
		} else {
			this.CreateButton.SetActive (false);
		}
	}
}
