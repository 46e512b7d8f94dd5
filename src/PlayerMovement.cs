/*
 * Drives the player: each frame it reads the horizontal axis, flips the sprite toward the
 * direction of travel and moves it when the shared canMove flag allows. Static flags hold
 * collected items and dialogue state across scene loads and are set by the NPC scripts.
 * executeFinalAnimation switches to a timed ending that loads OutroScene, and resetGame clears the
 * flags for a new run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/**
 * This class is responsible for enabeling the player character to move and 
 * switch to the final dance scene when he walks away from the dame 
 */
public class PlayerMovement : MonoBehaviour
{
    public float normalSpeed = 1.5f;
    public float sprintSpeed = 2.5f;
    public float horizontalInput;
    private float currentSpeed;
    public Animator animator;
    private bool grounded = true;
    public GameObject LevelLoader;
    private bool isJumping = false;
    private bool isFacingRight = true;
    public static bool flower = false;
    public static bool guitare = false;
    public static bool bottle = false;
    public static bool itemselected = false;
    private bool final = false;
    public static bool room = false;
    public static bool canMove = false;
    private float maxHeight;
    public float CountdownFrom = 2.5f;
    private void Awake()
    {
        currentSpeed = normalSpeed;
    }


    // Update is called once per frame
    void Update()
    {

        // Sprint lasts only between key down and key up; with sprintSpeed 2.5 and full axis input
        // the player covers 2.5 units per second.
        if (Input.GetKeyDown(KeyCode.LeftShift)){
            currentSpeed = sprintSpeed;
        }
        else if (Input.GetKeyUp(KeyCode.LeftShift)){
            currentSpeed = normalSpeed;
        }


        horizontalInput = Input.GetAxis("Horizontal");

        // In the ending, input is ignored, and after CountdownFrom seconds room is set and
        // OutroScene loads directly, without the level loader transition.
        if (final) {
            horizontalInput = 0;
            animator.SetBool("Flower", flower);
            animator.SetBool("Guitare", guitare);
            CountdownFrom -= Time.deltaTime;
            if (CountdownFrom <= 0)
            {
                room = true;
                SceneManager.LoadScene("OutroScene");
            }
        }else
            animator.SetFloat("Speed", horizontalInput);

        if (horizontalInput < 0 && isFacingRight || horizontalInput > 0 && !isFacingRight)
        {
            Flip();
        }

        // Facing and the Speed parameter still update while canMove is false; only the position is
        // frozen.
        if (canMove) {
            transform.position += new Vector3(horizontalInput * currentSpeed * Time.deltaTime, 0, 0);
        }

    }

    public void executeFinalAnimation()
    {
        final = true;
    }


    public void resetGame()
    {
        bottle = false;
        flower = false;
        guitare = false;
        room = false;
        canMove = false;
        itemselected = false;
        TextHandler.firstLoad = true;
    }
    private void Flip()
    {
        isFacingRight = !isFacingRight;
        //Flip sprite
        Vector3 currentScale = transform.localScale;
        currentScale.x *= -1;
        transform.localScale = currentScale;
    }

}
