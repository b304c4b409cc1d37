// Stands in for the editor's EventTrigger component: pointer down and up bound to handlers.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class PressTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public UnityEvent down = new UnityEvent();
    public UnityEvent up = new UnityEvent();

    public void OnPointerDown(PointerEventData eventData) { down.Invoke(); }
    public void OnPointerUp(PointerEventData eventData) { up.Invoke(); }
}
