using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/**
 * This class is responsible for setting the ending text and speech bubble depending on what item the player carries in his inventory
 */
public class TextHandler : MonoBehaviour
{
    public GameObject speech;
    public Text txt;

    public static bool firstLoad = true;

    // Start is called before the first frame update
    void Start()
    {
        // In the Garden the bubble always starts hidden; elsewhere it is hidden on every load
        // after the first, since firstLoad is static and survives scene changes.
        if(SceneManager.GetActiveScene().name == "Garden" || !firstLoad) {
            speech.SetActive(false);
        }
        firstLoad = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Each result sets the lady's reply, hides the bubble and lets the player walk again.
    /// </summary>
    public void positiveResult() {
        txt.text = "Oh wie wunderbar, ihr werdet mein Herz erfreue mit eurem Gesang!";
        speech.SetActive(false);
        PlayerMovement.canMove = true;
    }

    public void neutralResult() {
        txt.text = "Wir wollen sehen ob ihr ein gut Künstler seied. Die Blümle (Die Damen des Schlosses) solle mir sage ob ihr ein Edelmann seid, die wissens.";
        speech.SetActive(false);
        PlayerMovement.canMove = true;
    }

    public void negativeResult() {
        txt.text = "Wenn so viele Weib da sind wie ihr meint, dann gehet mit dene auf das froh Fest und trinket bis die " +
            "Singvögel am morge wieder komme.";
        speech.SetActive(false);
        PlayerMovement.canMove = true;
    }
}
