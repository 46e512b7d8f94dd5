using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Outro : MonoBehaviour
{
    public LevelLoader levelLoader;
    public GameObject player;
    /// <summary>
    /// Seconds until the credits load.
    /// </summary>
    float CountdownFrom = 5;
    // Start is called before the first frame update
    void Start()
    {
        // The player stays frozen for the whole outro.
        PlayerMovement.canMove = false;
    }

    // Update is called once per frame
    void Update()
    {
        CountdownFrom -= Time.deltaTime;
        // After the countdown reaches zero this branch runs on every frame until the new scene
        // replaces this one.
        if (CountdownFrom <= 0)
        {
            player.GetComponent<PlayerMovement>().resetGame();
            levelLoader.LoadScene("Credits");
        }
    }
}
