using UnityEngine;

public class EscapeMenu : MonoBehaviour
{
    public GameObject canvas;
    // Start is called before the first frame update
    void Start()
    {
        // The menu starts hidden, and Escape toggles it.
        canvas.SetActive(false);
    }
    
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            canvas.SetActive(!canvas.activeSelf);
        }
    }
}
