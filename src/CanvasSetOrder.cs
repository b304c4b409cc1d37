/*
 * Applies a fixed draw order once at startup, either to a Canvas on this object or to every
 * Renderer on it and its children.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class CanvasSetOrder : MonoBehaviour
{
    public int order;
    public bool isUI = true;
    // Start is called before the first frame update
    void Start()

    {
        if (isUI)
        {
            Canvas m_canvas = GetComponent<Canvas>();
            if (m_canvas == null)
            {
                m_canvas = gameObject.AddComponent<Canvas>();
            }
            Debug.Log(order + name);
            // Without overrideSorting a nested Canvas takes its parent's sorting order, so the
            // sortingOrder set below would have no effect.
            m_canvas.overrideSorting = true;
            m_canvas.sortingOrder = order;
        }
        else
        {

            Renderer[] renderer = GetComponentsInChildren<Renderer>();
            Debug.Log(order + name);
            foreach (Renderer item in renderer)
            {
                item.sortingOrder = order;
            }
        }
    }

}
