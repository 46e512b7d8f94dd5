using System.Collections.Generic;
using UnityEngine;

/**
 * This class is responsible for managing the items in the inventory
 */
public class ItemDatabase : MonoBehaviour
{
    /// <summary>
    /// Static, so the list outlives scene loads and is shared by every instance.
    /// </summary>
    private static List<Item> items = new List<Item>();

    public static void AddItem (Item item) {
        items.Add(item);
    }

    /// <summary>
    /// Removes the first entry equal by reference; an Item built anew with the same id is not
    /// matched.
    /// </summary>
    public static void RemoveItem (Item item) {
        items.Remove(item);
    }

    private static List<Item> GetAll() {
        return items;
    }

    /// <summary>
    /// Returns the first item with that id, or null when none matches.
    /// </summary>
    private static Item GetItem(int id) {
        return items.Find(item => item.id == id);
    }
}
