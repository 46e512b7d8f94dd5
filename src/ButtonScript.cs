/*
 * Button handlers for the menu screens: each scene button activates the level-loader object and
 * asks its LevelLoader to run the transition into a named scene, while other handlers quit the
 * application or hide a canvas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/**
 * This class manages the buttons of the scene and loads correctly
 */
public class ButtonScript : MonoBehaviour
{
    public GameObject levelLoader;
    public GameObject canvas;
    public void startGame() {
        // The loader is activated first because Unity cannot start the LoadScene coroutine on an
        // inactive object.
        levelLoader.SetActive(true);
        levelLoader.GetComponent<LevelLoader>().LoadScene("Introduction");
    }

    public void continueToGame()
    {
        FindObjectOfType<MusicManager>().Stop();
        levelLoader.SetActive(true);
        levelLoader.GetComponent<LevelLoader>().LoadScene("BallRoom");
    }

    public void setCreditsScene() {
        levelLoader.SetActive(true);
        levelLoader.GetComponent<LevelLoader>().LoadScene("Credits");
    }

    public void setMenuScene() {
        levelLoader.SetActive(true);
        levelLoader.GetComponent<LevelLoader>().LoadScene("Menu");
    }

    public void stopGame() {
        Application.Quit();
    }

    public void backToMenu() {
        levelLoader.SetActive(true);
        levelLoader.GetComponent<LevelLoader>().LoadScene("Menu");
    }

    public void disable() {
        canvas.SetActive(false);
    }
}
