/*
 * Plays the opening conversation: each continueText call advances a counter that switches which
 * portrait is visible and what line is shown, and the call after the fourth line stops the menu
 * music and loads the ballroom through the level loader.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/**
 * This class handles the first dialog at the start of the game
 */
public class Intro : MonoBehaviour
{
    public Text txt;
    public SpriteRenderer player;
    public SpriteRenderer dame;
    public GameObject levelLoader;

    private int counter = 0;

    // Start is called before the first frame update
    void Start()
    {
        // Both portraits start hidden so neither speaker shows before the first line.
        player.gameObject.SetActive(false);
        dame.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void continueText()
    {
        // Counter values 0 and 2 show the player, 1 and 3 show the lady; any value from 4 up
        // leaves the dialogue.
        if (counter == 0)
        {
            player.gameObject.SetActive(true);
            txt.text = "Oh schön Kind, so schön wie eine weiße Tulpe, so sanft wie die Natur und so engelsgleich Haar wie nur die Engel habe!";
        }else if(counter == 1)
        {
            player.gameObject.SetActive(false);
            dame.gameObject.SetActive(true);
            txt.text = "Was wollt ihr mein Herr? Seit ihr von gleichem Stand?";
        }else if(counter == 2)
        {
            player.gameObject.SetActive(true);
            dame.gameObject.SetActive(false);
            txt.text = "Ja, so schwöre ich auf eure Schönheit! Auf das mir wieder neues Lebensglück erwecke! Ihr würdet mich erfreuen wenn ihr mit mir zu einer Festlichkeit gehen würdet.";
        }else if(counter == 3)
        {
            player.gameObject.SetActive(false);
            dame.gameObject.SetActive(true);
            txt.text = "Ich kenn euch nicht, ich seid kein Edelmann, ein Weib so ausm nichts zu frage. Bringt mir Blume, singt mir wie die Englein dann überleg ich’s mir.";
        }
        else {
            // The music object is stopped and destroyed here, before the transition begins.
            FindObjectOfType<MusicManager>().Stop();
            levelLoader.SetActive(true);
            levelLoader.GetComponent<LevelLoader>().LoadScene("BallRoom");
        }
        counter++;
    }

    public void selectChoice () {}
}
