using UnityEngine;
using UnityEngine.UI;

public class NPCTransformation : MonoBehaviour
{
    public GameObject gm;

    // Update is called once per frame
    void Update()
    {
        // Sets the facing toward gm, turned by 180 while gm is on its left.
        if( gameObject.transform.position.x < gm.transform.position.x )
        {
                gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
        }
        else
        {
                gameObject.transform.eulerAngles = new Vector3(0, 180, 0);
        }
    }
}
