using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/**
 * This class is responsible for loading a scene with the correct transition animation
 */
public class LevelLoader : MonoBehaviour
{
    public Animator transition;
    public float transitionDuration = 1f;

    public void LoadScene(string scene) {

        StartCoroutine(LoadLevel(scene));
    }

    IEnumerator LoadLevel(string scene) {
        // The fade animation plays first; the scene is swapped only after transitionDuration, 1
        // second by default.
        transition.SetTrigger("Start");
        yield return new WaitForSeconds(transitionDuration);
        
        // Loads synchronously, so the game may pause briefly after the fade.
        SceneManager.LoadScene(scene);
    }
}
