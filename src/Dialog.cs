/*
 * Builds a speech bubble: the constructor loads the bubble sprite onto the given object, places it
 * at the requested point, and attaches a new child text object holding the message.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * This class is responsible for loading the specified text and background image for each type 
 */
public class Dialog : MonoBehaviour
{

    public string msg;
    public float x;
    public float y;
    public int textSize;
    public GameObject diagObj;

    public Dialog(GameObject diagObj, string msg, float x, float y, int textSize) {
        this.diagObj = diagObj;
        this.msg = msg;
        this.x = x;
        this.y = y;
        this.textSize = textSize;
        /**
         * Here the dialog elements are initialized
         */
        diagObj.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Entity/Sprechblase");
        // A z of -1 places the bubble in front of objects at z 0 for a camera looking down the
        // positive z axis.
        diagObj.transform.position = new Vector3(x, y, -1);
        diagObj = CreateText(diagObj.transform, 0, 0, msg, textSize, Color.white);
    }

    /// <summary>
    /// Creates a GameObject named Text2 under the given transform, with a RectTransform at the
    /// given anchored position and a Text component styled with the size and colour passed in.
    /// </summary>
    private GameObject CreateText(Transform canvas_transform, float x, float y, string text_to_print, int font_size, Color text_color)
    {
        GameObject UItextGo = new GameObject("Text2");
        UItextGo.transform.SetParent(canvas_transform);

        RectTransform trans = UItextGo.AddComponent<RectTransform>();
        trans.anchoredPosition = new Vector2(x, y);

        Text text = UItextGo.AddComponent<Text>();
        text.text = text_to_print;
        text.fontSize = font_size;
        text.color = text_color;

        return UItextGo;
    }

    private enum DialogType {
        INTRODUCTION,
        GARDENER_DIALOG,
        FINAL_DIALOG
    }

    public void onInteraction() {

    }
}
