// Stand-in for Unity's UI module (UnityEngine.UI): the components and members the game uses.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }

    public class Selectable : MonoBehaviour { }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Dropdown : Selectable
    {
        public int value;
    }

    public class Scrollbar : Selectable { }

    public class ScrollRect : MonoBehaviour
    {
        public Vector2 velocity;
    }
}
