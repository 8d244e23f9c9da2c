/*
 * Shows the running smithing job and hands its result to the inventory. Start and Restart read the
 * job item from ClientMemory and finish at once if the stored finish time has passed. Update
 * counts down each frame, sizes a bar by remaining over total time, and calls FinishedSmithing
 * when less than one second is left. FinishedSmithing stores the finished item, sets the finish
 * time to -1 and shows the Take button. That button calls TakeSmithedItemsToInventory, which
 * clears all job keys on success and returns the panel to selection.
 */
using UnityEngine;

public class SmithingProgressPrefab : MonoBehaviour {

	private Inventory_Item currentSmithingItem;

	//To be set with what the last smithed item was
	public GameObject ItemAmountSmithing;
	public GameObject ItemTextureSmithing;
	public GameObject ItemTextureWornIcon;
	public GameObject ItemNameSmithing;
	public GameObject ItemDescriptionSmithing;
	public GameObject ItemTimeLeftTextObject;
	public GameObject HealthBarParent;
	public GameObject PivotBarObject;
	/// <summary>
	/// Guards FinishedSmithing so it runs once per job; it is cleared only after a successful take.
	/// </summary>
	private bool finishedSmithing = false;
	/// <summary>
	/// Local x scale of the bar at full time; the bar is scaled by the remaining fraction of it.
	/// </summary>
	private float healthbarFullSize = 0.0491675f;
	public Texture2D transparentTexture;

	public GameObject TakeButtonObject;

	void Start () {
		currentSmithingItem = InventoryItemFunctions.ParseInventoryItemsFromString (ClientMemory.GetString ("CurrentSmithingItem")) [0];
		//Check if finished first time in
		if (ClientMemory.GetInt ("SmithingFinishTime") < TimeFunctions.GetUnixTimestamp ()) {
			FinishedSmithing ();
		}

		UpdateDisplay ();
	}

	/// <summary>
	/// Same steps as Start. SmithingPanelPrefab calls it when a new job begins, because Start runs
	/// only once.
	/// </summary>
	public void Restart() {
		currentSmithingItem = InventoryItemFunctions.ParseInventoryItemsFromString (ClientMemory.GetString ("CurrentSmithingItem")) [0];
		//Check if finished first time in
		if (ClientMemory.GetInt ("SmithingFinishTime") < TimeFunctions.GetUnixTimestamp ()) {
			// A stored -1 is also below the current time, so a job already marked finished reopens
			// as finished.
			FinishedSmithing ();
		}
		
		UpdateDisplay ();
	}

	private void FinishedSmithing() {
		if (!finishedSmithing) {
			ClientMemory.Set ("CurrentSmithingItemFinished", InventoryItemFunctions.GetThisInventoryItemString (currentSmithingItem));
			// The value -1 marks finished-but-not-taken, which keeps SmithingPanelPrefab opening
			// the progress view.
			ClientMemory.Set ("SmithingFinishTime", -1);
			HealthBarParent.SetActive (false);
			ActivateTakeButton ();
			finishedSmithing = true;

			UIFunctions.RefreshInventoryPanelItems ();
		}
	}

	public void TakeSmithedItemsToInventory() {
		// Read again from the stored job, so a take refused earlier is not counted twice.
		currentSmithingItem = InventoryItemFunctions.ParseInventoryItemsFromString (ClientMemory.GetString ("CurrentSmithingItem")) [0];
		//First account for amount of resources used up
		if (currentSmithingItem.AmountCrafted > 1) {
			// The stored amount is the batch count, so it becomes the number of items produced,
			// e.g. 3 batches × 2 per batch = 6.
			currentSmithingItem.ItemAmount = currentSmithingItem.AmountCrafted * currentSmithingItem.ItemAmount;
		}

		//Take the item into inventory
		if (InventoryItemFunctions.CheckIfInventoryItemCanBeAddedToPlayerInventory (currentSmithingItem)) {
			// Job state is cleared only when the add returns an item; otherwise the stored job
			// stays for another try.
			if (InventoryItemFunctions.AddItemToInventory (currentSmithingItem, true) != null) {
				//Reset vars and close
				ClientMemory.Set ("CurrentSmithingItem", string.Empty);
				// A zero finish time makes SmithingPanelPrefab open on selection next time.
				ClientMemory.Set ("SmithingFinishTime", 0);
				ClientMemory.Set ("SmithingStartTime", 0);
				ClientMemory.Set ("SmithingTotalTime", 0);
				finishedSmithing = false;

				GameObject.FindWithTag ("SmithPanel").GetComponent<SmithingPanelPrefab> ().StopSmithingProgress ();

				int tmpCraftingAmount = currentSmithingItem.ItemAmount;
				
				//Chat message notification for how much was smithed
				string tmpWordToUse = string.Empty;
				// The singular name is used only for exactly one item, e.g. 6 items use the plural
				// name.
				if (tmpCraftingAmount == 1) {
					tmpWordToUse = currentSmithingItem.ItemName;
				} else {
					tmpWordToUse = currentSmithingItem.PluralName;
				}
				ChatFunctions.AddChatMessage ("game", Languages.instance.Translate("Successfully smithed") + " " + tmpCraftingAmount.ToString () + " " + tmpWordToUse + ".");
			}
		} else {
			UIFunctions.DoStatusBarWarning (Languages.instance.Translate ("You have no empty slots in inventory to take this item") + ".");
		}
	}

	public void UpdateDisplay() {
		if (finishedSmithing) {
			HealthBarParent.SetActive (false);
			ActivateTakeButton ();
		} else {
			HealthBarParent.SetActive (true);
			TakeButtonObject.SetActive (false);
		}

		//Item amount
		ItemAmountSmithing.GetComponent<GUIText>().text = (currentSmithingItem.ItemAmount * currentSmithingItem.AmountCrafted).ToString ();

		//Item Texture
		ItemTextureSmithing.GetComponent<GUITexture> ().texture = currentSmithingItem.ItemTexture;
		//Item Name
		ItemNameSmithing.GetComponent<GUIText> ().text = currentSmithingItem.ItemName;
		//Item Description
		ItemDescriptionSmithing.GetComponent<GUIText> ().text = Languages.instance.Translate (currentSmithingItem.ItemDescription);

		//Worn Item texture
		ItemTextureWornIcon.GetComponent<GUITexture> ().texture = transparentTexture;

		if (!finishedSmithing) {
			// Time left in seconds. The bar fraction is left over total, e.g. 30 left of 90 scales
			// the bar to a third of full size.
			int timeDiff = ClientMemory.GetInt ("SmithingFinishTime") - TimeFunctions.GetUnixTimestamp ();
			ItemTimeLeftTextObject.GetComponent<GUIText> ().text = TimeFunctions.GetMinsAndSecsFromSecs (timeDiff);
			float tmpTimeLeftFraction = ((float)timeDiff / ((float)ClientMemory.GetInt ("SmithingTotalTime") ));
			PivotBarObject.SetActive (true);
			PivotBarObject.transform.localScale = new Vector3 (tmpTimeLeftFraction * healthbarFullSize, PivotBarObject.transform.localScale.y, PivotBarObject.transform.localScale.z);
		}
	}

	private void Update() {
		// A finished job keeps its finished display.
		if (finishedSmithing) {
			return;
		}
		int tmpTimeLeft = ClientMemory.GetInt ("SmithingFinishTime") - TimeFunctions.GetUnixTimestamp ();
		ItemTimeLeftTextObject.GetComponent<GUIText> ().text = TimeFunctions.GetMinsAndSecsFromSecs (tmpTimeLeft);
		float tmpTimeLeftFraction = ((float)tmpTimeLeft / ((float)ClientMemory.GetInt ("SmithingTotalTime")));
		PivotBarObject.SetActive (true);
		PivotBarObject.transform.localScale = new Vector3 (tmpTimeLeftFraction * healthbarFullSize, PivotBarObject.transform.localScale.y, PivotBarObject.transform.localScale.z);
		
		// Less than one second left finishes the job; from then on Update returns early.
		if (tmpTimeLeft < 1 && !finishedSmithing) {
			FinishedSmithing ();
		}
	}

	private void ActivateTakeButton() {
		TakeButtonObject.SetActive (true);
		TakeButtonObject.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Take");
	}
}
