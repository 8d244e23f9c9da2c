/*
 * Handles the plays panel buttons by object name: "yes" opens the shop window and destroys the
 * panel, "no" only destroys it, and any other name does nothing.
 */
using UnityEngine;

public class GetPlaysButtons : MonoBehaviour
{
    void ButtonAction()
    {
        Action();
    }

    void Action()
    {
        if (this.transform.name == "yes")
        {
            GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, "Shop", string.Empty);
            Destroy(GameObject.FindWithTag("PlaysPanel").gameObject);
        }
        else if (this.transform.name == "no")
        {
            Destroy(GameObject.FindWithTag("PlaysPanel").gameObject);
        }
    }
}
