// Stand-in for Unity's UI module (UnityEngine.UI): the components and members the game uses.
using UnityEngine.Events;
using UnityEngine.EventSystems;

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

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Dropdown : MonoBehaviour
    {
        public int value;
    }

    public class Scrollbar : MonoBehaviour { }

    /// <summary>A drag moves the content; the velocity follows the drag, and onValueChanged reports each move.</summary>
    public class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }
        public RectTransform content;
        public Vector2 velocity;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        private Vector3 last;

        public void OnBeginDrag(PointerEventData eventData) { last = Input.mousePosition; }

        public void OnDrag(PointerEventData eventData)
        {
            Vector3 delta = Input.mousePosition - last;
            last = Input.mousePosition;
            if (content != null) content.localPosition = content.localPosition + delta;
            // Velocity is the last drag step times 30, with no smoothing; Unity's ScrollRect eases
            // its velocity toward each frame's movement.
            velocity = delta * (1f / Time.deltaTime);
            onValueChanged.Invoke(content == null ? new Vector2(0, 0) : (Vector2)content.localPosition);
        }

        public void OnEndDrag(PointerEventData eventData) { }
    }
}
