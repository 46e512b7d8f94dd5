using UnityEngine;
using UnityEngine.UI;

public class NPCTransformation : MonoBehaviour
{
    public GameObject gm;

    // Update is called once per frame
    void Update()
    {
        // Rotates by 180 on every frame, so the facing flips each frame.
        if( gameObject.transform.position.x < gm.transform.position.x )
        {
                gameObject.transform.Rotate(0, 180, 0);
        }
        else
        {
                gameObject.transform.Rotate(0, -180, 0);
        }
    }
}
