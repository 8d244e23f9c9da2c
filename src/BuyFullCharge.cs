/*
 * Shows the Purchaser's full-charge price on the BuyFullText label once GetPrices has run, and
 * asks that Purchaser to buy a full charge when pressed.
 */
using UnityEngine;

public class BuyFullCharge : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		GameObject.Find ("PURCHASES").GetComponent<Purchaser> ().GetPrices ();

		string theText = GameObject.Find ("PURCHASES").GetComponent<Purchaser> ().fullChargePrice;
		GameObject.Find ("BuyFullText").GetComponent<GUIText> ().text = theText;
	}
	
	void ButtonAction ()
	{
		Action ();
	}
	
	public void Action ()
	{
		GameObject.Find ("PURCHASES").GetComponent<Purchaser> ().BuyFullCharge ();
	}
}
