/*
 * Scroll callbacks for a role icon list. The ScrollRect handler only logs the time and velocity,
 * and the scrollbar handler is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_RoleHeadIcon : MonoBehaviour
{
    public ScrollRect CurrentScrollRect;

    public Scrollbar CurrentScrollbar;

    void Start()
    {
    }

    public void OnValueChanged_Click()
    {
        if (CurrentScrollRect != null)
        {
            Debug.LogFormat("{0} > {1}",
             Time.time, CurrentScrollRect.velocity);
        }
    }

    public void OnValueChanged_ScrollbarClick()
    {
    }
}
