/*
 * Keeps the coin total in ObscuredPrefs under GameCoins and shows it in coinsLeftText;
 * AddRemoveCoins adds a signed amount, saves the sum and refreshes the text.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CoinsManager : MonoBehaviour {
	
	public GUIText coinsLeftText;
	
	// Use this for initialization
	void Start () 
	{
		RefreshCoinsText();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void RefreshCoinsText()
	{
		int _getCoins = ObscuredPrefs.GetInt("GameCoins");
		// Groups thousands, e.g. 1234567 shows as 1,234,567 in an English culture.
		string _formatCoins = string.Format("{0:#,###0}", _getCoins);
		coinsLeftText.text = _formatCoins;
	}
	
	public void AddRemoveCoins(int _amount)
	{
		int _currentCoins = ObscuredPrefs.GetInt("GameCoins");
		int _newTotalCoins = _currentCoins + _amount;
		
		ObscuredPrefs.SetInt("GameCoins", _newTotalCoins);		
		
		RefreshCoinsText();
	}
}
