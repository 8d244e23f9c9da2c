/*
 * Switches the crafting panel between the recipe list, the equip list and the progress view of a
 * stored craft, saving the chosen list under CraftOrEquipPanel so that Start reopens it.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CraftingPanelPrefab : MonoBehaviour {

	public GameObject CraftProgressObject;
	public GameObject CraftSelectionObject;
	public GameObject EquipSelectionObject;
	
	public string CraftingOrEquipPanelSelected = "craft";

	// Use this for initialization
	private void Start () {

		// A CraftingFinishTime of 0 means no craft is stored; -1 (set when a craft finishes) or a
		// positive time shows the progress view instead.
		if (ClientMemory.GetInt("CraftingFinishTime") == 0) {

			if (ClientMemory.GetString("CraftOrEquipPanel") == string.Empty) {

				ClientMemory.Set("CraftOrEquipPanel", "craft");

			}


				OpenCraftingOrEquipPanel(ClientMemory.GetString("CraftOrEquipPanel"));

		// crafting item available
		} else if (ClientMemory.GetInt("CraftingFinishTime") == -1 || ClientMemory.GetInt("CraftingFinishTime") > 0) {

			CraftProgressObject.SetActive(true);

		}
	
	}
	
	public void StartCraftingProgress () {

		CraftProgressObject.SetActive(true);
		// Restart reloads the stored craft into the view.
		CraftProgressObject.GetComponent<CraftingProgressPrefab>().Restart();
		CraftSelectionObject.SetActive(false);

	}

	
	public void StopCraftingProgress () {

		CraftProgressObject.SetActive(false);
		CraftSelectionObject.SetActive(true);

	}


	public void OpenCraftingOrEquipPanel (string craftOrEquip){

		CraftingOrEquipPanelSelected = craftOrEquip;

		// Any other string sets only the field; the objects and memory stay as they were.
		if (craftOrEquip == "craft") {

			ClientMemory.Set("CraftOrEquipPanel", "craft");

			CraftSelectionObject.SetActive(true);
			EquipSelectionObject.SetActive(false);

		} else if (craftOrEquip == "equip") {

			ClientMemory.Set("CraftOrEquipPanel", "equip");

			CraftSelectionObject.SetActive(false);
			EquipSelectionObject.SetActive(true);
		}
	}

}
