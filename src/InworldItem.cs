/*
 * Marks a world object as interactive. Highlighting spawns a floating text prefab above the
 * object. Activate either requests random loot over the network, keyed by the object's transform
 * name, or broadcasts ActivateObject to the components on this object and its children, such as
 * Item_Crate or Door_Open.
 */
using UnityEngine;

public class InworldItem : MonoBehaviour
{

    bool isHighlighted;
    Transform _transform;
    GameObject Text3D;

    public string ItemName = "ItemName";
    public bool OnlyOnePersonCanUseAtATime = false;
    public bool IsBeingUsed = false;
    public bool DoesPopulateRandomLoot = false;
    public bool IsPopulated = false;

    void OnBecameVisible()
    {

        enabled = true;
    }
    void Awake()
    {
        _transform = this.transform;
    }

    public void ActivateHighlighted()
    {
        isHighlighted = true;
        // Objects with these two names get the highlight flag but no floating text.
        if (ItemName == "Wooden door" || ItemName == "Daylight Water")
        {
            return;
        }
        Text3D = (GameObject)Instantiate(Resources.Load("Prefabs/UI/InteractiveItemText", typeof(GameObject)));
        if (Text3D != null && _transform != null)
        {
            Text3D.transform.position = new Vector3(_transform.position.x, _transform.position.y + 2f, _transform.position.z);
            // Parenting after positioning keeps the text 2 units above the object and makes it
            // move with the object.
            Text3D.transform.parent = this.transform;
        }
    }

    public void DeactivateHighlighted()
    {
        if (Text3D != null)
        {
            Destroy(Text3D);
        }
        isHighlighted = false;
    }

    public void Activate()
    {
        if (DoesPopulateRandomLoot == true && IsPopulated == false)
        {
            string NewInv = InventoryItemFunctions.ParseInventoryItemsToString(GenerateRandomLoot.GetListLoot());
            GameObject.Find("MULTIPLAYER").GetComponent<RpcHandler>().SetRandomLootContents(PhotonTargets.AllBuffered, transform.name, NewInv);
        }
        else
        {
            // BroadcastMessage reaches every MonoBehaviour on this object and its children that
            // defines ActivateObject.
            gameObject.BroadcastMessage("ActivateObject");
        }
    }

    public void ActivateAfterPopulating()
    {
        gameObject.BroadcastMessage("ActivateObject");
    }
}
