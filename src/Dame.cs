using UnityEngine;
using UnityEngine.SceneManagement;

/**
 * This class is responsible for the playing the animations of the npc and hijacking the players animation to let 
 * it dance with the bottle or gitar after the player got it from the cooc or neighbour
 */
public class Dame : MonoBehaviour
{
    public GameObject player;
    public GameObject txt;
    // Start is called before the first frame update
    void Start()
    {
        if (SceneManager.GetActiveScene().name == "FinalScene")
        {
            txt.SetActive(false);
        }
    }

    /// <summary>
    /// Plays the lady's ending: in the outro room she reacts to the item, otherwise a click starts
    /// the player's final animation.
    /// </summary>
    // Update is called once per frame
    void Update()
    {
        // Any mouse click anywhere counts, not only clicks on the lady.
        if (Input.GetMouseButtonDown(0))
        {
            // room is set once the final scene's countdown runs out, just before the outro loads.
            if (PlayerMovement.room)
            {
                if (PlayerMovement.bottle)
                {
                    // With the bottle the lady plays her drinking and death animation; any other
                    // item makes both dance.
                    gameObject.GetComponent<Animator>().SetBool("bottle", true);
                    gameObject.GetComponent<Animator>().SetBool("Dead", true);
                }else
                {
                    player.GetComponent<Animator>().SetBool("Dancing", true);
                    gameObject.GetComponent<Animator>().SetBool("dancing", true);
                }
                
            }
            else
            {
                Debug.Log("Final Scene");
                // Zeroes the input so the player stops walking before the final animation.
                player.GetComponent<PlayerMovement>().horizontalInput = 0;
                player.GetComponent<PlayerMovement>().executeFinalAnimation();
                if (PlayerMovement.bottle)
                {
                    // Only the bottle ending shows the extra text.
                    txt.SetActive(true);
                }
            }
        }
    }
}
