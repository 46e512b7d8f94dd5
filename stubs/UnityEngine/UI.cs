// Stand-in for the Unity engine: the UI parts that the game's scripts use.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Text : EventSystems.UIBehaviour
    {
        public string text = "";
        public int fontSize = 14;
        public Color color;
    }

    public class Image : EventSystems.UIBehaviour
    {
        public Sprite sprite;
    }

    public class Button : EventSystems.UIBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        // The handlers that the editor would wire to the button.
        public class ButtonClickedEvent
        {
            List<Action> calls = new List<Action>();
            public void AddListener(Action call) => calls.Add(call);
            public void Invoke() => calls.ForEach(Engine.Try);
        }
    }
}
