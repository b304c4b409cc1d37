/*
 * Shop screen controller. Awake sets the static instance, and Start shows the current theme
 * background and the coin count. RefreshState marks which opened theme item is in use, shows the
 * unlocked text on the other opened items, and then reloads the background. RefreshGoldRMB is
 * public so the coin text can be updated again from outside Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Panel_Shop : MonoBehaviour
{
    public static Panel_Shop Instance = null;

    public Image ThemeBg;

    public Text GoldRMBCount;

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        RefreshBg();

        RefreshGoldRMB();
    }

    public void RefreshGoldRMB()
    {
        if (GoldRMBCount != null)
        {
            GoldRMBCount.text = PlayerAccountDB.CoinCount.ToString();
        }
    }

    private void RefreshBg()
    {
        ThemeInfo Thmem = PlayerAccountDB.GetThemeInfo();

        if (ThemeBg != null)
        {
            ThemeBg.sprite = Thmem.BgImage;
        }
    }

    /// <summary>
    /// This class never adds to the list. RefreshState walks whatever the list holds and skips null
    /// entries.
    /// </summary>
    public List<ShopThemeItem> ThemeItemList = new List<ShopThemeItem>();

    public void RefreshState()
    {
        //告诉玩家哪个是使用中的主题
        int UseState = PlayerAccountDB.CurrentTheme;

        for (int i = 0; i < ThemeItemList.Count; i++)
        {
            ShopThemeItem Item = ThemeItemList[i];

            if (Item != null)
            {
                // Only items in the Open state change. The one whose ThemeID equals CurrentTheme
                // hides its state text, and other open items show the unlocked text. Locked items
                // are left as they are.
                if (Item.m_EnumItemState == ShopThemeItem.EnumItemState.Open)
                {
                    if (Item.ThemeID == UseState)
                    {
                        Item.HideStateText();
                    }
                    else
                    {
                        Item.ShowSuccessUnlock();
                    }
                }
            }
        }

        // Run after the item loop, so a theme change also swaps the backdrop.
        RefreshBg();

    }
}
