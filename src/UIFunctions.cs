using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static HUD helpers. Each one finds the panel or button that shows the thing and hands on to
/// it; a panel that is not open is skipped.
/// </summary>
public class UIFunctions {
	/// <summary>
	/// Bar x-scale at a full value, the same as the other HUD bars.
	/// </summary>
	private static float progressBarFullSize = 0.0491675f;

	/// <summary>
	/// Shows text in a new status bar (Resources "Prefabs/UI/StatusBarText", carrying
	/// StatusBarTextPrefab), which fades and destroys itself. A warning still showing is replaced.
	/// </summary>
	public static void DoStatusBarWarning(string _text) {
		StatusBarTextPrefab _lastWarning = Object.FindObjectOfType<StatusBarTextPrefab>();
		if (_lastWarning != null) {
			Object.Destroy(_lastWarning.gameObject);
		}

		Object _prefab = Resources.Load("Prefabs/UI/StatusBarText", typeof(GameObject));
		if (_prefab == null) {
			Debug.Log("Status bar: " + _text);
			return;
		}

		GameObject _statusBar = (GameObject)Object.Instantiate(_prefab);
		_statusBar.GetComponentInChildren<GUIText>().text = _text;
	}

	public static void RefreshConstantInventory() {
		if (GameObject.Find("ConstantInventory") != null) {
			GameObject.Find("ConstantInventory").GetComponent<ConstantInventoryPrefab>().Refresh();
		}
	}

	/// <summary>
	/// Redraws the player's own inventory panel when it is open.
	/// </summary>
	public static void RefreshInventoryPanelItems() {
		if (GameObject.FindWithTag("InventoryPanel") != null) {
			GameObject.FindWithTag("InventoryPanel").GetComponent<PlayerInventoryPrefab>().ReloadInventory();
		}
	}

	public static void RefreshEquipInventory() {
		if (GameObject.FindWithTag("EquipPanel") != null) {
			GameObject.FindWithTag("EquipPanel").GetComponent<PlayerEquipPrefab>().Refresh();
		}
	}

	/// <summary>
	/// Sets the mode of the action buttons through their names, which ControlPanelActionButton
	/// reads on each press. While the player touches an object with an InworldItem (crate, door,
	/// water...), "ActionButtonImage" interacts and "SecondaryActionButtonImage" takes; otherwise
	/// (trees, rocks and enemies included, a living mob too though its InworldItem is there for its
	/// loot) the first uses the held item and the second is hidden.
	/// </summary>
	public static void DoActionButtonDisplay(Inventory_Item _item) {
		GameObject _touching = null;
		GameObject _hitCollider = GameObject.Find("PlayerHitCollider");
		if (_hitCollider != null && _hitCollider.GetComponent<PlayerHitColliderInteractionController>() != null) {
			_touching = _hitCollider.GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject;
			if (_touching != null && (_touching.GetComponent<InworldItem>() == null || (_touching.GetComponent<MobBrain>() != null && !_touching.GetComponent<MobBrain>().IsDead))) {
				_touching = null;
			}
		}

		ControlPanelActionButton[] _buttons = Object.FindObjectsOfType<ControlPanelActionButton>();
		for (int i = 0; i < _buttons.Length; i++) {
			string _buttonType = _buttons[i].name.Split('_')[0];
			GameScreenButtonDisplay _display = _buttons[i].GetComponent<GameScreenButtonDisplay>();
			bool _isVisible = true;
			string _text = string.Empty;

			if (_buttonType == "ActionButtonImage") {
				if (_touching != null) {
					_buttons[i].name = "ActionButtonImage_Interact";
					_text = Languages.instance.Translate("Use");
				} else {
					_buttons[i].name = "ActionButtonImage_Use";
					_text = Languages.instance.Translate(GetItemActionText(_item));
				}
			} else if (_buttonType == "SecondaryActionButtonImage") {
				if (_touching != null) {
					_buttons[i].name = "SecondaryActionButtonImage_Interact";
					_text = Languages.instance.Translate("Take");
				} else {
					_buttons[i].name = "SecondaryActionButtonImage";
					_isVisible = false;
				}
			} else {
				continue;
			}

			if (_display != null) {
				_display.DoButtonDisplay(_isVisible, _text);
			}
		}
	}

	/// <summary>
	/// What the primary action does with the held item, as WeaponController.TriggerObject
	/// handles each item type.
	/// </summary>
	private static string GetItemActionText(Inventory_Item _item) {
		if (_item == null) {
			return "Attack";
		}

		switch (_item.InventoryItemTypeObject) {
			case Inventory_Item.InventoryItemType.Gun:
				return "Shoot";
			case Inventory_Item.InventoryItemType.ConsumableFood:
				return "Eat";
			case Inventory_Item.InventoryItemType.ConsumableDrink:
				return "Drink";
			case Inventory_Item.InventoryItemType.FirstAid:
			case Inventory_Item.InventoryItemType.Painkillers:
				return "Heal";
			case Inventory_Item.InventoryItemType.Deployable:
				return "Place";
		}
		return "Attack";
	}

	/// <summary>
	/// The "ClothesWearButton" shows only while the selected quick-slot item is clothing.
	/// </summary>
	public static void DoClothingWearButton() {
		GameObject _button = GameObject.Find("ClothesWearButton");
		if (_button == null) {
			return;
		}

		bool _isClothing = InventoryItemFunctions.GetSelectedConstantInventoryItem().InventoryItemTypeObject == Inventory_Item.InventoryItemType.Clothing;
		_button.GetComponent<GameScreenButtonDisplay>().DoButtonDisplay(_isClothing, Languages.instance.Translate("Wear"));
	}

	/// <summary>
	/// "AmmoInfoText" shows, for a held gun, the rounds in its clip and the bullets in the
	/// inventory, e.g. "12 / 30"; it is empty for anything else.
	/// </summary>
	public static void DoAmmoInfoText() {
		GameObject _textObject = GameObject.Find("AmmoInfoText");
		if (_textObject == null) {
			return;
		}

		Inventory_Item _item = InventoryItemFunctions.GetSelectedConstantInventoryItem();
		if (_item.InventoryItemTypeObject != Inventory_Item.InventoryItemType.Gun || GameObject.Find("_Controllers") == null) {
			_textObject.GetComponent<GUIText>().text = string.Empty;
			return;
		}

		int _inClip = GameObject.Find("_Controllers").GetComponent<GunAmmoManager>().GetCurrentAmmo(_item.ItemName);
		if (_inClip < 0) {
			_inClip = 0;
		}

		int _carried = 0;
		List<Inventory_Item> _items = InventoryItemFunctions.GetInventoryItems(0);
		for (int i = 0; i < _items.Count; i++) {
			if (_items[i].ItemAmmoType == Inventory_Item.InventoryAmmoType.Bullet) {
				_carried += (int)_items[i].ItemAmount;
			}
		}

		_textObject.GetComponent<GUIText>().text = _inClip + " / " + _carried;
	}

	/// <summary>
	/// Scales the player's stat bars in "TopStatBar" ("HealthBar", "HungerBar", "ThirstBar",
	/// "StaminaBar", "RadiationBar") to the values in PlayerFunctions.
	/// </summary>
	public static void UpdatePlayerProgressBars() {
		SetBar("HealthBar", PlayerFunctions.GetPlayerHealth(), PlayerFunctions.MaxValue);
		SetBar("HungerBar", PlayerFunctions.GetPlayerHunger(), PlayerFunctions.MaxValue);
		SetBar("ThirstBar", PlayerFunctions.GetPlayerThirst(), PlayerFunctions.MaxValue);
		SetBar("StaminaBar", PlayerFunctions.GetPlayerStamina(), PlayerFunctions.MaxValue);
		SetBar("RadiationBar", PlayerFunctions.GetPlayerRadiation(), PlayerFunctions.MaxValue);
	}

	/// <summary>
	/// Scales "EnemyHealthBar" in the enemy stat panel to the enemy's health and writes it in
	/// "EnemyHealthText".
	/// </summary>
	public static void UpdateEnemyProgressBars(int _maxHealth, int _currHealth) {
		SetBar("EnemyHealthBar", _currHealth, _maxHealth);

		if (GameObject.Find("EnemyHealthText") != null) {
			GameObject.Find("EnemyHealthText").GetComponent<GUIText>().text = _currHealth + "/" + _maxHealth;
		}
	}

	/// <summary>
	/// 30 of 60 gives half of progressBarFullSize; values outside 0..max are held at the ends.
	/// </summary>
	private static void SetBar(string _barName, int _value, int _maxValue) {
		GameObject _bar = GameObject.Find(_barName);
		if (_bar == null || _maxValue <= 0) {
			return;
		}

		float _fraction = Mathf.Clamp01((float)_value / (float)_maxValue);

		Vector3 _scale = _bar.transform.localScale;
		_bar.transform.localScale = new Vector3(_fraction * progressBarFullSize, _scale.y, _scale.z);
	}
}
