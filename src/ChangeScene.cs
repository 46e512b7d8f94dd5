/*
 * Moves the player between rooms when they touch a border trigger, choosing the target from the
 * border's tag and the active scene name; leaving the garden on the left ends the game if any item
 * was collected.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    public GameObject levelLoader;
    public GameObject player;

    public void OnTriggerEnter2D(Collider2D collision) {

        // Activated on every trigger contact, even when no tag and scene pair below matches and
        // nothing loads.
        levelLoader.SetActive(true);

        if (collision.gameObject.tag == "RightBorder")
        {
            if (SceneManager.GetActiveScene().name == "Garden") {
                
                levelLoader.GetComponent<LevelLoader>().LoadScene("Kitchen");
            }
            else if(SceneManager.GetActiveScene().name == "BallRoom")
            {
                
                levelLoader.GetComponent<LevelLoader>().LoadScene("Garden");
            }

        }else if (collision.gameObject.tag == "LeftBorder")
        {
            if (SceneManager.GetActiveScene().name == "Kitchen")
            {
                
                levelLoader.GetComponent<LevelLoader>().LoadScene("Garden");
            }
            else if(SceneManager.GetActiveScene().name == "Garden")
            {
                // For example, holding only the flower sends the player to FinalScene, while
                // holding nothing returns them to BallRoom.
                if(PlayerMovement.flower || PlayerMovement.guitare || PlayerMovement.bottle)
                {
                    levelLoader.GetComponent<LevelLoader>().LoadScene("FinalScene");
                }
                else
                {
                    levelLoader.GetComponent<LevelLoader>().LoadScene("BallRoom");
                }
            }
        }
        Debug.Log("Changing Scene");
    }
}
