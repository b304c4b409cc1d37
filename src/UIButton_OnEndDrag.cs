/*
 * Forwards drags on the level select background to Panel_SelectLevel.Instance: each move passes
 * the previous pointer x, and the end passes the last direction.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIButton_OnEndDrag : MonoBehaviour,IBeginDragHandler, IDragHandler, IEndDragHandler{
	// Use this for initialization
	void Start () {
		
	}

	public float m_BeginMousePosX;
	public bool m_IsRightToLeft;
	#region IBeginDragHandler implementation

	public void OnBeginDrag (PointerEventData eventData)
	{
		m_BeginMousePosX=Input.mousePosition.x;
	}
	#endregion

	#region IDragHandler implementation

	public void OnDrag (PointerEventData eventData)
	{
		float delta=Input.mousePosition.x-m_BeginMousePosX;
		// A delta of 0 counts as right to left.
		if(delta>0){
			m_IsRightToLeft=false;
		}else{
			m_IsRightToLeft=true;
		}
		if(Panel_SelectLevel.Instance!=null){
			// Passed before the baseline is overwritten, so the panel can measure this step's
			// movement.
			Panel_SelectLevel.Instance.OnDrag_Do(eventData,m_BeginMousePosX);
		}

		m_BeginMousePosX=Input.mousePosition.x;
	}
	#endregion

	#region IEndDragHandler implementation

	public void OnEndDrag (PointerEventData eventData)
	{

		if(Panel_SelectLevel.Instance!=null){
			Panel_SelectLevel.Instance.MainBg_OnEndDrag_Event(m_IsRightToLeft);
		}

	}
	#endregion
}
