/*
 * Checks the main menu, reached by a single 0.2 second wait: the language, coins, theme and
 * privacy panel on first launch, the buttons that open panels or external pages, the settings
 * switches, the debug keys and dragging. Some tests split the output on a command marker to look
 * at the screen just before that command. One test changes the process UI culture and restores it
 * in finally so other tests keep the default.
 */
using System.Globalization;
using System.Linq;
using Xunit;

public class MenuTests
{
    private const string Menu = "wait 0.2";

    [Fact]
    public void MenuOpensInTheStoredLanguageWithCoinsThemeAndThePrivacyNoticeUntilOk()
    {
        string first = Game.Run(Menu, "show");
        Assert.Equal("Logo [logo_en]", first.Line("Logo"));
        Assert.Equal("CoinText \"0\"", first.Line("CoinText"));
        Assert.NotNull(first.Line("PaiHangBnagHave"));
        Assert.Null(first.Line("PaiHangBnagNot"));
        Assert.Equal("ThemeBg [theme4_bg]", first.Line("ThemeBg"));
        Assert.Equal("ThemeOverlay [theme4_overlay]", first.Line("ThemeOverlay"));
        Assert.Equal("Btn_Start_Label \"Start\"", first.Line("Btn_Start_Label"));
        Assert.Equal("Music (AudioSource off)", first.Line("Music"));
        Assert.NotNull(first.Line("Panel_Ys"));

        // After Btn_Ok, the privacy panel is gone both at once and when the menu is reloaded
        // through Btn_Home, so dismissing it is remembered.
        string later = Game.Run(Menu, "tap Btn_Ok", "show", "tap Btn_Home", "wait 0.1", "show");
        Assert.Null(later.Split("> tap Btn_Home")[0].Line("Panel_Ys"));
        Assert.Null(later.Line("Panel_Ys"));
    }

    [Fact]
    public void FirstLaunchOnAChineseSystemTakesChinese()
    {
        CultureInfo before = CultureInfo.CurrentUICulture;
        // The culture is read only when no language has been stored yet, which is true on this
        // fresh run.
        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        try
        {
            string output = Game.Run(Menu, "show");
            Assert.Equal("Logo [logo_ch]", output.Line("Logo"));
            Assert.Equal("Btn_Start_Label \"开始\"", output.Line("Btn_Start_Label"));
        }
        finally { CultureInfo.CurrentUICulture = before; }
    }

    [Fact]
    public void MenuButtonsOpenAndClosePanelsAndStorePages()
    {
        string output = Game.Run(Menu, "tap Btn_Setting", "tap Btn_Setting", "show", "tap Btn_Close", "wait 0.1", "show",
            "tap Btn_OtherGame", "show", "tap Btn_Eggs", "tap Btn_Cream", "tap Btn_CloseOurGame", "show", "tap PaiHangBnagHave", "tap Btn_AdForShop",
            "call Btn_Shop UI_ImageButtonItem.Btn_OnDown", "show");
        // Tapping Btn_Setting twice leaves two UISetting entries in the show, and Btn_Close then
        // reloads the menu scene.
        Assert.Equal(2, output.Split("> tap Btn_Close")[0].Of("show").Split('\n').Count(l => l.Trim() == "UISetting"));
        Assert.Null(output.Split("> tap Btn_OtherGame")[0].Line("UISetting"));
        Assert.Contains("scene Level_01", output.Of("tap Btn_Close"));
        Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.moreeggs", output.Of("tap Btn_Eggs"));
        Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.colorcream", output.Of("tap Btn_Cream"));
        Assert.Contains("leaderboard best_level", output.Of("tap PaiHangBnagHave"));
        Assert.Contains("open ad", output.Of("tap Btn_AdForShop"));
        Assert.Null(output.Line("OurGame"));
        // Pressing Btn_Shop through Btn_OnDown only greys it to 0.5 and plays a sound; it does not
        // open the shop.
        Assert.Equal("Btn_Shop [Btn_Shop] RGBA(0.50, 0.50, 0.50, 1.00)", output.Line("Btn_Shop"));
        Assert.Contains("sound: DiJi", output.Of("call Btn_Shop"));
        Assert.NotNull(output.Split("> tap Btn_Eggs")[0].Line("OurGame"));
    }

    [Fact]
    public void SettingsSwitchLanguageAndMusicAndExitThroughTheJavaPrompt()
    {
        // Settings open with language value 0 and the team and feedback panels closed.
        // Btn_Language, Btn_Music, Btn_Team and Btn_Feedback then switch to Chinese, turn the
        // music on and open both panels. The exit only completes when ExtGameCallBack arrives.
        string output = Game.Run(Menu, "tap Btn_Setting", "show", "tap Btn_Language", "tap Btn_Music", "tap Btn_Team", "tap Btn_Feedback",
            "tap Btn_AppStore", "show", "tap Btn_Close", "wait 0.1", "show", "tap Btn_Setting", "tap Btn_Exit", "android ExtGameCallBack ExtGame", "show");
        string opened = output.Split("> tap Btn_Language")[0];
        Assert.Equal("Dropdown_Language value=0", opened.Line("Dropdown_Language"));
        Assert.Null(opened.Line("FkPan"));
        Assert.Null(opened.Line("TeamPan"));
        string switched = output.Split("> tap Btn_Close")[0];
        Assert.Equal("Logo [logo_ch]", switched.Line("Logo"));
        Assert.Equal("Btn_Start_Label \"开始\"", switched.Line("Btn_Start_Label"));
        Assert.Equal("Title \"设置\"", switched.Line("Title"));
        Assert.Equal("Music", switched.Line("Music"));
        // The knob line follows the Btn_Music line, and its x of 48 marks the switched-on state.
        Assert.Equal("Knob @(48, 0) [knob]", switched.Split("Btn_Music [").Last().Split('\n')[1].Trim());
        Assert.NotNull(switched.Line("TeamPan"));
        Assert.NotNull(switched.Line("FkPan"));
        Assert.Contains("open url: https://itunes.apple.com/", output.Of("tap Btn_AppStore"));
        // The language and the music switch persist through the menu reload that Btn_Close causes.
        Assert.Equal("Music", output.Line("Music"));
        Assert.Equal("Logo [logo_ch]", output.Line("Logo"));
        Assert.Contains("java: Unity1Android.ExtGame(ExtGameCallBack)", output.Of("tap Btn_Exit"));
        Assert.Contains("java: UnityAndroid.Exit()", output.Of("android ExtGameCallBack"));
        // No show output follows the exit callback, so the run stops there.
        Assert.DoesNotContain("> show", output.After("> android ExtGameCallBack"));
    }

    [Fact]
    public void DebugKeysSetTheThemeAddACoinAndWipeTheSaves()
    {
        // F2 picks theme 2 and F5 adds a coin without printing anything. F7 wipes the saves, which
        // brings back the default theme 4 and the privacy panel.
        string output = Game.Run(Menu, "tap Btn_Ok", "key F2", "key F5", "tap Btn_Home", "wait 0.1", "show", "key F7", "tap Btn_Home", "wait 0.1", "show");
        string before = output.Split("> key F7")[0];
        Assert.Equal("ThemeBg [theme2_bg]", before.Line("ThemeBg"));
        Assert.Equal("CoinText \"1\"", before.Line("CoinText"));
        Assert.Equal("", output.Of("key F5"));
        Assert.Null(before.Line("Panel_Ys"));
        Assert.Contains("Delete All PlayerPrefs!", output.Of("key F7"));
        Assert.Equal("ThemeBg [theme4_bg]", output.Line("ThemeBg"));
        Assert.NotNull(output.Line("Panel_Ys"));
    }

    [Fact]
    public void BackgroundScrollsWithinItsBoundsAndTheRabbitFollowsTheMouse()
    {
        // Background drags are clamped. 300 stays 300, while 300 + 900 = 1200 is held at 680.
        // Subtracting 2000 puts it back at the unoffset position. A rabbit drag of 192 by -96
        // pixels shows as (1, -0.5).
        string output = Game.Run(Menu, "drag ThemeBg 0 300", "show", "drag ThemeBg 0 900", "drag DraggableRabbit 192 -96", "show", "drag ThemeBg 0 -2000", "show");
        Assert.Equal("ThemeBg @(0, 300) [theme4_bg]", output.Split("> drag ThemeBg 0 900")[0].Line("ThemeBg"));
        string second = output.Split("> drag ThemeBg 0 -2000")[0];
        Assert.Equal("ThemeBg @(0, 680) [theme4_bg]", second.Line("ThemeBg"));
        Assert.Equal("DraggableRabbit @(1, -0.5)", second.Line("DraggableRabbit"));
        Assert.Equal("ThemeBg [theme4_bg]", output.Line("ThemeBg"));
        Assert.Equal("Canvas order=1", output.Line("Canvas"));
        Assert.Equal("Cloud [cloud] order=5", output.Line("Cloud"));
    }
}
