// The host's Level_Shop scene: themes, the role window with its directors, the role list.
using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

public static partial class Scenes
{
    private static void BuildShop()
    {
        Common();
        GameObject canvas = Go("Canvas");
        Add<UIStyle_ThemeBG>(Picture("ThemeOverlay", canvas).gameObject, s => s.BgId = 2);
        GameObject shopGo = Go("Panel_Shop", canvas);
        Panel_Shop shop = Add<Panel_Shop>(shopGo, s =>
        {
            s.ThemeBg = Picture("ThemeBg", shopGo);
            s.GoldRMBCount = Label("GoldRMBCount", shopGo);
        });
        // Add invokes the init callback before returning, so each tile's lambda reads the id of
        // its own iteration: ThemeID 1 to 4, with sprites theme1_tile to theme4_tile.
        for (int id = 1; id <= 4; id++)
        {
            Image tileImage = Picture("Theme_" + id, shopGo, "theme" + id + "_tile");
            GameObject tile = tileImage.gameObject;
            ShopThemeItem item = Add<ShopThemeItem>(tile, t =>
            {
                t.ThemeID = id;
                t.StateTrans = Go("State", tile).transform;
                t.StateText = Label("StateText", t.StateTrans.gameObject);
                t.MaskImg = Picture("Mask", tile, "mask").transform;
                t.SubImgList.Add(Picture("Icon", tile, "theme" + id + "_icon"));
            });
            // Each tile reacts both to onClick and to pointer down and up.
            Add<Button>(tile).onClick.AddListener(item.Btn_OnClick);
            Add<PressTrigger>(tile, t => { t.down.AddListener(item.Btn_OnDown); t.up.AddListener(item.Btn_OnUp); });
            shop.ThemeItemList.Add(item);
        }

        GameObject windowGo = Go("RoleWindow", canvas);
        Panel_Shop_RoleWindow window = Add<Panel_Shop_RoleWindow>(windowGo);
        window.m_ContentTable = Go("Content", windowGo).transform;
        for (int id = 1; id <= AppConfig.ShopMaxRoleCount; id++)
        {
            GameObject roleGo = Picture("RoleItem_" + id, window.m_ContentTable.gameObject, "role" + id + "_card").gameObject;
            // roleId is a per-iteration copy, and the init lambda reads that copy.
            int roleId = id;
            Panel_Shop_RoleItem role = Add<Panel_Shop_RoleItem>(roleGo, r => { r.RoleID = roleId; r.m_Icon = Picture("Icon", roleGo, "role" + roleId + "_icon"); });
            Picture("Img_lock", roleGo, "lock");
            // The role Button gets no listener here.
            Add<Button>(roleGo);
            window.m_RoleItemList.Add(role);
        }
        // Btn_Buy has no onClick handler; buying is bound to pointer down through PressTrigger.
        // Btn_DefaultBig gets no handler at all.
        window.m_BtnBuy = Button("Btn_Buy", windowGo, null);
        Add<PressTrigger>(window.m_BtnBuy.gameObject, t => t.down.AddListener(window.OnDown_BtnBuy));
        window.m_BtnBuyText = Label("BuyText", window.m_BtnBuy.gameObject);
        window.m_GoldRMBIcon = Picture("CoinIcon", window.m_BtnBuy.gameObject, "coin");
        window.m_BtnDefaultBig = Button("Btn_DefaultBig", windowGo, null);

        GameObject directors = Go("PlayableDirectorBO", canvas);
        PlayableDirectorBO bo = Add<PlayableDirectorBO>(directors, b => b.Log = Label("DirectorLog", directors));
        // One director per neighbouring pair, keyed from*10+to. Role 2 gets keys 21 and 23, while
        // role 1 gets only 12 because a neighbour of 0 is skipped.
        for (int from = 1; from <= AppConfig.ShopMaxRoleCount; from++)
        {
            foreach (int to in new[] { from - 1, from + 1 })
            {
                if (to < 1 || to > AppConfig.ShopMaxRoleCount) continue;
                int key = from * 10 + to;
                bo.AnimList.Add(new AnimPlayableInfo { ID = key, Cur_PlayableDirector = Add<PlayableDirector>(Go("Director_" + key, directors)) });
            }
        }

        GameObject head = Go("RoleHeadIcon", canvas);
        Panel_RoleHeadIcon icons = Add<Panel_RoleHeadIcon>(head);
        GameObject view = Go("ScrollView", head);
        icons.CurrentScrollRect = Add<ScrollRect>(view, s => s.content = Go("HeadIcons", view).transform as RectTransform);
        // The scroll value is discarded, and each change simply calls OnValueChanged_Click.
        icons.CurrentScrollRect.onValueChanged.AddListener(v => icons.OnValueChanged_Click());
        // Btn_Back answers pointer down and up through MenuButton, sending Button_5_GoMainPage.
        MenuButton("Btn_Back", canvas, AppConfig.Button_5_GoMainPage);
    }
}
