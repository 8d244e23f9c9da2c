using UnityEngine;

/// <summary>
/// Choppable tree; amountItems counts only successful log pickups.
/// </summary>
public class Tree : MonoBehaviour {
    public int minItems = 5;
    public int maxItems = 20;
    public float RespawnTime = 120f;
    public int amountItems;
    private float inactiveUntilTime;
    private AudioSource soundClip;

    void OnBecameVisible () {
    enabled = true;
}

	// Use this for initialization
	void Start () {

        soundClip = GetComponent<AudioSource>();
        // The max is excluded, so the defaults give 5 to 19 pickups.
        amountItems = Random.Range(minItems,maxItems);
	}

    public void UseObject()
    {
        soundClip.Play();
        // An emptied tree grows back once RespawnTime has passed since it was last used.
        if (amountItems < 1 && Time.time > inactiveUntilTime)
        {
            amountItems = Random.Range(minItems,maxItems);
        }
        //50/50 chance
        int getChance = Random.Range(0,100);
        int logChance = 50;
        // 0 to 50 passes, a 51% chance of logs per swing; an emptied tree gives none.
        if(getChance <= logChance && amountItems > 0)
        {
            Inventory_Item treeItem = new Inventory_WoodLogs();
            treeItem.ItemAmount = 1;
            //20% chance to get more
            int doubleChance = Random.Range(0, 100);
            // 0 to 19 passes, so 20% of successful swings give 2 logs.
            if(doubleChance < 20)
            {
                treeItem.ItemAmount = 2;
            }
            if (InventoryItemFunctions.AddItemToInventory(treeItem, true) != null)
            {
                ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You got") + " " + treeItem.ItemAmount + " wood!");
                amountItems -= 1;
            }
        }

        if (amountItems < 1)
        {
            ChatFunctions.AddChatMessage("game", Languages.instance.Translate("There is nothing left to take here!"));
            // Set on every use made while the tree is empty.
            inactiveUntilTime = Time.time + RespawnTime;
        }
    }
}
