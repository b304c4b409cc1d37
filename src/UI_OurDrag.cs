/*
 * Lets the player scroll a theme background up and down by dragging. Start sets the vertical
 * limits from the screen's height-to-width ratio. OnBeginDrag records the pointer position, and
 * OnDrag moves BgMove by the vertical pointer change since the last call, clamped between
 * BottemMax and TopMax.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_OurDrag : MonoBehaviour,IDragHandler, IBeginDragHandler
{

    public float TopMax;

    public float BottemMax;

    private float Width;
    private float Height;
    // Start is called before the first frame update
    void Start()
    {
        GetScreenSize();
        
    }

    public void GetScreenSize()
    {
        Width = Screen.width;
        Height = Screen.height;
        // Rounded to one decimal, so 2340x1080 (2.17) gives 2.2 and 1920x1080 (1.78) gives 1.8.
        // Only a ratio of 2.2 gets the 730 top limit.
        float s = (float)Math.Round(Height / Width, 1);
            
        Debug.Log(s);

        if(s== 2.2f)
        {
            TopMax = 730f;
            BottemMax = 0f;
        }

        else if (s == 1.8f)
        {
            TopMax = 680f;
            BottemMax = 0f;
        }
        else
        {
            TopMax = 680f;
            BottemMax = 0f;
        }
    }


    private Vector3 MouseStartPst;
    #region 滑动
    

    private float Dis;
    public RectTransform BgMove;//主题背景
    //开始拖动触发
    public void OnBeginDrag(PointerEventData eventData)
    {

        // The drag start is recorded only when the press was on ThemeBg, the same test as OnDrag.
        if (eventData.pointerPressRaycast.gameObject.name.Equals("ThemeBg"))
        {
            MouseStartPst = Input.mousePosition;
        }
    }
    

    public void OnDrag(PointerEventData eventData)
    {
        if (eventData.pointerPressRaycast.gameObject.name.Equals("ThemeBg"))
        {
            // The start position resets on every call, so Dis is the step since the last drag
            // event. Moving the pointer from y=500 to y=520 shifts the background 20 along its up
            // axis.
            Dis = Input.mousePosition.y - MouseStartPst.y;
            MouseStartPst = Input.mousePosition;
            BgMove.localPosition += BgMove.transform.up * Dis;
            if (BgMove.localPosition.y < BottemMax)
            {
                // Clamping also sets z to 0.
                BgMove.localPosition = new Vector3(BgMove.localPosition.x,BottemMax,0);
            }
            if(BgMove.localPosition.y> TopMax)
            {
                BgMove.localPosition = new Vector3(BgMove.localPosition.x, TopMax, 0);
            }
        }
    }
    #endregion
}
