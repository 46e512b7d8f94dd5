/*
 * Plain data record for an inventory entry, with a constructor from values and a copy constructor.
 */
using UnityEngine;

public class Item {
    public int id;
    public string title;
    public string description;
    public Sprite icon;

    public Item(int id, string title, string description, Sprite icon) {
        this.id = id;
        this.title= title;
        this.description = description;
        this.icon = icon;
    }

    public Item(Item item){
        this.id = item.id;
        this.title = item.title;
        this.description = item.description;
        // The Sprite is a reference, so the copy shares the same icon object.
        this.icon = item.icon;
    }
}
