// The host's Level_01 scene (the main menu) and the UISetting prefab (the settings panel).
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Registered in Register as the "Level_01" builder. Common runs first because it assigns the
    /// static music field, and FyberUIManger's m_bgMusic below reads that field.
    /// </summary>
    private static void BuildLevel01()
    {
        Common();
        Add<Camera>(Go("Main Camera")).transform.localPosition = new Vector3(0, 0, -10);
        Add<Spine.Unity.Examples.DraggableTransform>(Go("DraggableRabbit"));
        GameObject decor = Go("Decor");
        Add<CanvasSetOrder>(decor, c => { c.isUI = false; c.order = 5; });
        Add<SpriteRenderer>(Go("Cloud", decor), r => r.sprite = Sprite("cloud"));
        Add<SpriteRenderer>(Go("Tree", decor), r => r.sprite = Sprite("tree"));
        Add<LocalLanugeSet>(Go("LocalLanugeSet"));
        Add<GooglePlayTest>(Go("GooglePlayTest"), g => g.m_BoardId = "best_level");
        Add<QuitGame>(Go("QuitGame"));
        // The FyberUIManger instance is kept because two of its methods become the onClick
        // handlers of Btn_AdBack and Btn_AdTestSuite further down.
        FyberUIManger fyber = Add<FyberUIManger>(Go("FyberUIManger"), f => f.m_bgMusic = music);
        Add<FyberBanner>(Go("FyberBanner"));
        GameObject ios = Go("PlayIOSAD");
        Add<PlayIOSAD>(ios, p =>
        {
            p.mLogTxt = Label("IosLog", ios);
            // The ad server address comes from the AD_SERVER_URL environment variable. When that
            // variable is unset, the ?? operator falls back to a fixed local default.
            p.ADServerUrl = Environment.GetEnvironmentVariable("AD_SERVER_URL") ?? "http://127.0.0.1:8800";
        });

        GameObject canvas = Go("Canvas");
        Add<CanvasSetOrder>(canvas, c => c.order = 1);
        // One Image carries two components: the theme style, and the drag handler whose BgMove is
        // this image's own RectTransform.
        Image bg = Picture("ThemeBg", canvas);
        Add<UIStyle_ThemeBG>(bg.gameObject);
        Add<UI_OurDrag>(bg.gameObject, d => d.BgMove = (RectTransform)bg.transform);
        // A second UIStyle_ThemeBG sits on a separate overlay image and gets BgId 2. The first one
        // keeps its default BgId.
        Add<UIStyle_ThemeBG>(Picture("ThemeOverlay", canvas).gameObject, s => s.BgId = 2);

        GameObject panel = Go("Panel_Level01", canvas);
        Image logo = Picture("Logo", panel);
        Text coins = Label("CoinText", panel);
        GameObject setting = Go("UI_Setting", panel);
        GameObject effect = Go("MainPageEffect", panel);
        Add<SpriteRenderer>(effect, r => r.sprite = Sprite("main_page_effect"));
        // Only the "Have" ranking object is a pressable MenuButton (command Button_7_OpenRank).
        // "Not" is a plain picture, and both go to Panel_Level01.
        GameObject have = MenuButton("PaiHangBnagHave", panel, AppConfig.Button_7_OpenRank).gameObject;
        GameObject not = Picture("PaiHangBnagNot", panel).gameObject;
        // The fourth argument is the UIText_Language id of a label child. Btn_Home and
        // Btn_AdForShop leave it at 0, so they get no label.
        MenuButton("Btn_Start", panel, AppConfig.Button_1_StartGame, 1);
        MenuButton("Btn_Setting", panel, AppConfig.Button_2_GameSetting, 2);
        MenuButton("Btn_Shop", panel, AppConfig.Button_3_Shop, 6);
        MenuButton("Btn_OtherGame", panel, AppConfig.Button_4_OtherGame, 10);
        MenuButton("Btn_Home", panel, AppConfig.Button_5_GoMainPage);
        MenuButton("Btn_AdForShop", panel, AppConfig.Button_101_OpenADforShop);
        // OurGame starts inactive. Program.Find requires activeInHierarchy, so its five buttons
        // cannot be tapped until something activates OurGame.
        GameObject ours = Go("OurGame", panel, false);
        MenuButton("Btn_CloseOurGame", ours, AppConfig.Button_8_CloseOurGame);
        MenuButton("Btn_Eggs", ours, AppConfig.Button_9_OpenTheEggs);
        MenuButton("Btn_SuShi", ours, AppConfig.Button_10_OpenSuShi);
        MenuButton("Btn_Fish", ours, AppConfig.Button_11_OpenFish);
        MenuButton("Btn_Cream", ours, AppConfig.Button_12_OpenCream);
        // The privacy panel starts inactive, and its Ok button is bound to that panel's own
        // OnClick_OK.
        GameObject ys = Go("Panel_Ys", panel, false);
        Panel_Ys privacy = Add<Panel_Ys>(ys);
        Label("PrivacyText", ys, "Privacy notice");
        Button("Btn_Ok", ys, privacy.OnClick_OK);
        Button("Btn_AdBack", panel, fyber.BackButtonOnOnClick);
        Button("Btn_AdTestSuite", panel, fyber.ShowMediationTestSuiteButtoncOnClick);
        // Panel_Level01 is added last, so every object its init assigns already exists.
        Add<Panel_Level01>(panel, p =>
        {
            p.m_Logo = logo;
            p.LogoEn = Sprite("logo_en");
            p.LogoCh = Sprite("logo_ch");
            p.CoinText = coins;
            p.m_UI_Setting = setting.transform;
            p.m_MainPageEffect = effect.transform;
            p.OurGameObj = ours;
            p.m_PaiHangBnagHave = have;
            p.m_PaiHangBnagNot = not;
            p.m_Pys = ys;
        });
    }

    /// <summary>A UI_ImageButtonItem: press and release bound to Btn_OnDown and Btn_OnUp; an optional label.</summary>
    private static UI_ImageButtonItem MenuButton(string name, GameObject parent, int command, int label = 0)
    {
        // The image's sprite takes the button's own name. No Button component is added, so a tap
        // reaches this item only through PressTrigger's pointer down and up.
        Image image = Picture(name, parent, name);
        UI_ImageButtonItem item = Add<UI_ImageButtonItem>(image.gameObject, b => b.ButtonID = command);
        Add<PressTrigger>(image.gameObject, t => { t.down.AddListener(item.Btn_OnDown); t.up.AddListener(item.Btn_OnUp); });
        // Only a positive label id creates a localized label, named after the button with "_Label"
        // appended.
        if (label > 0) Localized(name + "_Label", image.gameObject, label);
        return item;
    }

    /// <summary>
    /// The Text starts empty, because Label's default text is "". UIText_Language carries the id.
    /// </summary>
    private static Text Localized(string name, GameObject parent, int id)
    {
        Text text = Label(name, parent);
        Add<UIText_Language>(text.gameObject, l => l.LanguageID = id);
        return text;
    }

    /// <summary>
    /// Reached through Prefab("UISetting"), so it is built once and then served from the prefab
    /// cache.
    /// </summary>
    private static GameObject BuildUISetting()
    {
        GameObject root = Go("UISetting");
        var settings = Add<Panel_GameSettings>(root);
        Localized("Title", root, 2);
        settings.dropdownLan = Add<Dropdown>(Go("Dropdown_Language", root));
        Button("Btn_Language", root, settings.OnClickChangeLuang);
        Localized("Language_Label", root, 9);
        // Both sliders get their UIButton_SingleBox ID (1 and 2) and their label id (7 and 8).
        Slider("Btn_Sound", root, 1, 7);
        Slider("Btn_Music", root, 2, 8);
        settings.teamInfo = Label("TeamInfo", root, "Team").transform;
        Button("Btn_Team", root, settings.SetTeamActive);
        // TeamPan starts inactive, while FkPan below is created active.
        settings.TeamPan = Go("TeamPan", root, false);
        Label("TeamText", settings.TeamPan, "Made by the team");
        Button("Btn_AppStore", root, settings.OnClick_AppStore);
        // The localized label is a child of the button itself, not of root.
        Localized("Feedback_Label", Button("Btn_Feedback", root, settings.OnClick_Fk).gameObject, 11);
        settings.FkPan = Go("FkPan", root);
        Button("Btn_FeedbackClose", settings.FkPan, settings.OnClick_EFk);
        Localized("Exit_Label", Button("Btn_Exit", root, settings.OnClick_ExtGame).gameObject, 12);
        // Btn_Close answers pointer down and up through MenuButton, not onClick.
        MenuButton("Btn_Close", root, AppConfig.Button_5_GoMainPage);
        return root;
    }

    /// <summary>A UIButton_SingleBox slider: its background, the knob child, the click bound.</summary>
    private static void Slider(string name, GameObject parent, int id, int label)
    {
        // The background image takes the slider's name as its sprite, and the knob is its child.
        // Both sliders share OnClick_btnSound; each instance tells itself apart by its own ID.
        Image bg = Picture(name, parent, name);
        Image knob = Picture("Knob", bg.gameObject, "knob");
        var box = Add<UIButton_SingleBox>(bg.gameObject, b => { b.ID = id; b.btnSoundBG = bg; b.btnSound = knob; });
        Add<Button>(bg.gameObject).onClick.AddListener(box.OnClick_btnSound);
        Localized(name + "_Label", bg.gameObject, label);
    }
}
