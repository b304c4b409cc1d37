/*
 * Shop role tile. In Start it finds its own Button and the child Image whose name contains "lock",
 * wires the click handler, and applies the locked or unlocked look. The look depends on whether
 * RoleID appears in the stored unlock list. A locked tile tints both the lock image and the icon
 * with the shared mask color; an unlocked tile hides the lock and resets both to white. OnDestroy
 * removes the runtime click listeners added in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Panel_Shop_RoleItem : MonoBehaviour
{
    public Image m_Icon;

    private Button m_BtnBuy;

    private Image m_Lock;

    public int RoleID = 1;

    private List<int> UnlockList = new List<int>();

    void Start()
    {
        m_BtnBuy = this.GetComponent<Button>();

        // GetComponentsInChildren includes this object's own Image. The name test is
        // case-sensitive, and if several images contain "lock", the last one found wins.
        Image[] Images = this.GetComponentsInChildren<Image>();

        for (int i = 0; i < Images.Length; i++)
        {
            Image image = Images[i];

            if (image != null)
            {
                if (image.name.Contains("lock"))
                {
                    m_Lock = image;
                }
            }
        }


        if (m_BtnBuy != null)
        {
            // Clearing first keeps On_BtnClick from being attached twice. RemoveAllListeners
            // affects only runtime listeners, not ones set in the inspector.
            m_BtnBuy.onClick.RemoveAllListeners();

            m_BtnBuy.onClick.AddListener(On_BtnClick);
        }

        ShowState();
    }

    /// <summary>
    /// 展示图片锁定状态
    /// </summary>
    public void ShowState()
    {
        // The list is re-read on every call, so calling ShowState again reflects unlocks stored
        // since Start.
        UnlockList = PlayerAccountDB.GetShopRoleUnlockList();

        if (UnlockList.Contains(RoleID))
        {
            HideLock();
        }
        else
        {
            ShowLock();
        }
    }

    private void ShowLock()
    {
        if (m_Lock != null)
        {
            m_Lock.gameObject.SetActive(true);

            m_Lock.color = PlayerAccountDB.GetShopLockMaskColor();
        }

        if (m_Icon != null)
        {
            m_Icon.color = PlayerAccountDB.GetShopLockMaskColor();
        }
    }

    private void HideLock()
    {
        if (m_Lock != null)
        {
            m_Lock.gameObject.SetActive(false);

            m_Lock.color = Color.white;
        }

        if (m_Icon != null)
        {
            m_Icon.color = Color.white;
        }
    }

    public void On_BtnClick()
    {
    }

    void OnDestroy()
    {
        if (m_BtnBuy != null)
        {
            m_BtnBuy.onClick.RemoveAllListeners();
        }
    }
}
