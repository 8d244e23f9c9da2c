/// <summary>
/// Names for the inventory numbers InventoryItemFunctions.GetInventoryItems takes.
/// </summary>
public static class Inventory {

	public static class Mode {

		/// <summary>
		/// The constant inventory (the quick slots) is the front of the player's own inventory,
		/// number 0, so its cell numbers are that inventory's cell numbers.
		/// </summary>
		public const int Constant = 0;
	}
}
