using UnityEngine;
using UnityEngine.UI;

/**
 * This class manages the ability for the palyer to interact with certain objects and pick them up
 */
public class PlayerInteraction : MonoBehaviour
{
    public Button item;
    private bool isInteractionAllowed = true;

    public void flowerInteraction() {
        ItemDatabase.AddItem(new Item(1, "Schöne Pflanze", "Eine Pflanze vom Gärtner", item.GetComponent<Image>().sprite));
    }
    public void guitarInteraction()
    {
        ItemDatabase.AddItem(new Item(2, "Eine alte Gitarre", "Dies ist meine alte Gitarre", item.GetComponent<Image>().sprite));
        // After the guitar is taken its button is hidden.
        item.gameObject.SetActive(false);
        Debug.Log("Item colected");
    }
}
