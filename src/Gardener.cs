/*
 * On any mouse click while no item is held, shows the gardener's greeting, gives the player the
 * flower and marks an item as selected, so later clicks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Gardener : MonoBehaviour
{
    public Text txt;
    public GameObject player;
    public void Update(){
        if (Input.GetMouseButtonDown(0) && !PlayerMovement.itemselected){
            txt.text = "Oh, guten Tag der Herr, Ihr strahlt heute so. Mir scheint, Ihr sucht etwas Besonderes. Hier, nehmt dies als meine Gabe, ich wünsche euch viel Erfolg mit der schönsten Blume, die ich kenne";
            PlayerMovement.flower = true;
            PlayerMovement.itemselected = true;
        }

    }
}
