/*
 * Runs the cook's two click-through conversations: clicks on the right of the screen advance the
 * guitar dialogue, clicks elsewhere advance the bottle haggling, and the last step of either sets
 * the matching static item flag in PlayerMovement, sets itemselected and re-enables movement.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Cook : MonoBehaviour
{
    public Text txt;
    public GameObject player;
    /// <summary>
    /// Step counters for the bottle and guitar dialogues; each click advances only the one on its
    /// side of the screen.
    /// </summary>
    private int count = 0;
    private int guitarCount = 0;
    public void Update()
    {
        // Once itemselected is true no click is handled, so only one item can be taken from the
        // cook and the other dialogue stops where it was.
        if (Input.GetMouseButtonDown(0) && !PlayerMovement.itemselected)
        {
            // Compared in screen pixels from the left edge, so the split does not scale with the
            // window width.
            if (Input.mousePosition.x > 700)
            {
                if(guitarCount == 0)
                {
                    // The first step freezes the player; movement comes back only when the item is
                    // handed over.
                    PlayerMovement.canMove = false;
                    txt.text = "Bursche: Oh dürft ich dies schöne Werkzeug haben um " +
                        "darauf zu spielen? Sodass alle Leut von hier bis nach Weimar meine " +
                        "schöne Melodie hören solle. Und möge die Engel fein mitsinge, es geht um " +
                        "ein schön Weib wenn sie verstehe. ";
                }else if(guitarCount == 1)
                {
                    txt.text = "Koch: Oh möge sie nur gescheit Finger habe, das Ding ist schon uralt,"+
                        " hier vermisst’s kener. Ich vermocht es nie dies Kunst zu lerne, ich kann " +
                        "mit dem ollen Ding nichts mehr anfange.";
                }
                else
                {
                    PlayerMovement.guitare = true;
                    PlayerMovement.itemselected = true;
                    PlayerMovement.canMove = true;
                    txt.text = "Gehe zurück zur Dame";
                }
                guitarCount++;

            }
            else
            {
                if(count == 0)
                {
                    PlayerMovement.canMove = false;
                    txt.text = "Bursche: Des Gebreu da, wieviel wollt ihr?";
                }
                else if(count == 1)
                {
                    txt.text = "Koch: Zehn Grosche";
                }
                else if(count == 2)
                {
                    txt.text = "Bursche: Nä des ist natürlich zu teuer.";
                }
                else if(count == 3)
                {
                    txt.text = "Koch: Nu, kauft’s oder kauft’s nit, was is?";
                }else if(count == 4)
                {
                    txt.text = "Bursche: Ja, es geht um ein schön Weib.";
                }else if(count == 5)
                {
                    txt.text = "Gehe mit der Flasche zur Dame";
                    PlayerMovement.bottle = true;
                    PlayerMovement.itemselected = true;
                    PlayerMovement.canMove = true;
                }
                count++;
            }
        }
    }
}
