using UnityEngine;

/**
 * This class handles the rotation behaviour of the npc's
 */
public class NPCMovement : MonoBehaviour
{
    public GameObject gm;
    /// <summary>
    /// These flags let each turn happen once: the NPC rotates only when gm crosses to its other
    /// side.
    /// </summary>
    private bool rotatedLeft;
    private bool rotatedRight;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // When the NPC is left of gm it turns one way; when on or right of gm it turns the other.
        if (gameObject.transform.position.x < gm.transform.position.x)
        {
            rotatedRight = false;
            if(!rotatedLeft) {
                gameObject.transform.Rotate(0, -180, 0);
                rotatedLeft = true;
            }
        }
        else
        {
            rotatedLeft = false;
            if (!rotatedRight) {
                gameObject.transform.Rotate(0, 180, 0);
                rotatedRight = true;
            }
        }

    }
}
