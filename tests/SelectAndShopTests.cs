/*
 * Checks the level select and the shop, starting each from the menu with Select or Shop. Then is
 * imported from GameTests to extend those sequences. The level select tests cover which cells
 * open, page snapping and going back. The shop tests cover theme tiles, swiping and buying roles,
 * coins added with F5, and the Chinese labels. Some scripts repeat a command in a loop before
 * running, for example ten F5 presses to give ten coins.
 */
using System.Linq;
using Xunit;
using static GameTests;

public class SelectAndShopTests
{
    private static readonly string[] Select = { "wait 0.2", "tap Btn_Start" };
    private static readonly string[] Shop = { "wait 0.2", "tap Btn_Shop" };

    [Fact]
    public void LevelSelectOpensUpToOnePastTheBestOnTwoPages()
    {
        string output = Game.Run(Then(Select, "show"));
        Assert.Contains("scene Level_SelectLevel", output);
        string screen = output.Of("show");
        // There are 40 cells in all, 20 of them after the Page_2 marker. With no level beaten,
        // only cell_1 is open and cell_2 already shows the lock.
        Assert.Equal(40, screen.Split('\n').Count(l => l.Trim().StartsWith("cell_")));
        Assert.Equal(20, screen.Split("Page_2")[1].Split('\n').Count(l => l.Trim().StartsWith("cell_")));
        Assert.Contains("cell_1 [cell]\n            Passed [cell_passed]\n            Level \"1\"\n            Open\n              Time \"\"\n", screen);
        Assert.Contains("cell_2 [cell]\n            Passed [cell_passed]\n            Level \"2\"\n            Close [lock]\n", screen);
        Assert.Equal("PanelBG [theme4_bg]", output.Line("PanelBG"));
    }

    [Fact]
    public void ClosedCellDoesNothing()
    {
        string output = Game.Run(Then(Select, "tap cell_2", "wait 0.1"));
        // Nothing after the tap on the closed cell loads a scene, even after a 0.1 second wait.
        Assert.DoesNotContain("scene", output.After("> tap cell_2"));
    }

    [Fact]
    public void SwipesSnapToPageTwoAndBackAndBackReturnsToTheMenu()
    {
        // A 300 pixel swipe left snaps the rows to page two (RowBg at -800), and a 200 pixel swipe
        // right returns to page one. The final 50 pixel swipe left is enough to snap to page two
        // again.
        string output = Game.Run(Then(Select, "drag cell_3 -300 0", "show", "drag PanelBG 200 0", "show", "drag PanelBG -50 0", "show", "tap Btn_Back", "wait 0.1"));
        string second = output.Split("> drag PanelBG 200 0")[0];
        Assert.Equal("RowBg @(-800, 0)", second.Line("RowBg"));
        Assert.Equal("Row_1 @(30, 0)", second.Line("Row_1"));
        Assert.Equal("Row_2 @(-30, 0)", second.Line("Row_2"));
        string first = output.Split("> drag PanelBG -50 0")[0];
        Assert.Equal("RowBg", first.Line("RowBg"));
        Assert.Equal("Row_1 @(-30, 0)", first.Line("Row_1"));
        Assert.Equal("RowBg @(-800, 0)", output.Line("RowBg"));
        Assert.Contains("scene Level_01", output.Of("tap Btn_Back"));
    }

    [Fact]
    public void ShopShowsThemesRolesAndCoins()
    {
        string output = Game.Run(Then(Shop, "show"));
        string screen = output.Of("show");
        // On a fresh save, theme 1 is locked with its unlock level and a mask, while the current
        // theme 4 shows its icon. Role 2 is greyed to 0.3 with a lock.
        Assert.Contains("Theme_1 [theme1_tile]\n      State\n        StateText \"Unlock at level 15\"\n      Mask [mask]\n", screen);
        Assert.Contains("Theme_4 [theme4_tile]\n      Icon [theme4_icon]\n", screen);
        Assert.Equal("ThemeBg [theme4_bg]", output.Line("ThemeBg"));
        Assert.Equal("GoldRMBCount \"0\"", output.Line("GoldRMBCount"));
        Assert.Contains("RoleItem_1 [role1_card]\n        Icon [role1_icon]\n      RoleItem_2", screen);
        Assert.Contains("RoleItem_2 [role2_card]\n        Icon [role2_icon] RGBA(0.30, 0.30, 0.30, 1.00)\n        Img_lock [lock] RGBA(0.30, 0.30, 0.30, 1.00)\n", screen);
        Assert.Equal("BuyText \"In use\"", output.Line("BuyText"));
    }

    [Fact]
    public void TappingAnUnlockedThemeMakesItCurrentAndALockedOneDoesNothing()
    {
        // F1 makes theme 1 current and leaves theme 4 unlocked. Theme_2 is locked, so tapping it
        // changes nothing. Pressing Theme_4 only greys it, and tapping it makes theme 4 current.
        string output = Game.Run("wait 0.2", "key F1", "tap Btn_Shop", "show", "tap Theme_2", "call Theme_4 ShopThemeItem.Btn_OnDown", "show", "tap Theme_4", "show");
        string before = output.Split("> tap Theme_2")[0];
        Assert.Equal("ThemeBg [theme1_bg]", before.Line("ThemeBg"));
        Assert.Contains("Theme_4 [theme4_tile]\n      State\n        StateText \"Unlocked\"\n      Mask [mask]\n", before.Of("show"));
        string pressed = output.Split("> tap Theme_4")[0];
        Assert.Equal("ThemeBg [theme1_bg]", pressed.Line("ThemeBg"));
        Assert.Equal("Theme_4 [theme4_tile] RGBA(0.50, 0.50, 0.50, 1.00)", pressed.Line("Theme_4"));
        Assert.Equal("ThemeBg [theme4_bg]", output.Line("ThemeBg"));
        Assert.Equal("Theme_4 [theme4_tile]", output.Line("Theme_4"));
        Assert.Contains("Theme_4 [theme4_tile]\n      Icon [theme4_icon]\n", output.Of("show"));
    }

    [Fact]
    public void SwipesMoveTheCentredRoleWithinOneToSixAndPlayTheirDirector()
    {
        // A swipe right from role 1 stays on role 1. Six swipes left then stop at role 6, playing
        // each director from 12 to 56 once, and a final swipe right goes back to role 5.
        var commands = Then(Shop, "drag RoleWindow 200 0", "show");
        for (int i = 0; i < 6; i++) commands = Then(commands, "drag RoleWindow -200 0");
        string output = Game.Run(Then(commands, "show", "drag RoleWindow 300 0", "show"));
        Assert.Equal("DirectorLog \"11-1\"", output.Split("> drag RoleWindow -200 0")[0].Line("DirectorLog"));
        string end = output.Split("> drag RoleWindow 300 0")[0];
        Assert.Equal("DirectorLog \"66-6\"", end.Line("DirectorLog"));
        foreach (string key in new[] { "12", "23", "34", "45", "56" }) Assert.Equal("Director_" + key + " <played 1>", end.Line("Director_" + key));
        Assert.Equal("BuyText \"50\"", end.Line("BuyText"));
        // With 0 coins, the role 6 price of 50 leaves the buy button greyed and switched off.
        Assert.Equal("Btn_Buy [Btn_Buy] RGBA(0.50, 0.50, 0.50, 1.00) (Button off)", end.Line("Btn_Buy"));
        Assert.Equal("Director_65 <played 1>", output.Line("Director_65"));
        Assert.Equal("DirectorLog \"65-5\"", output.Line("DirectorLog"));
    }

    [Fact]
    public void BuyingTakesTheCoinsOnceThenTheRoleIsUsedAndTooFewCoinsAreRefused()
    {
        var commands = Shop;
        // Ten F5 presses give ten coins, exactly the price of role 2, so one purchase takes the
        // balance to 0.
        for (int i = 0; i < 10; i++) commands = Then(commands, "key F5");
        string output = Game.Run(Then(commands, "drag RoleWindow -200 0", "show", "tap Btn_Buy", "show", "tap Btn_Buy", "show",
            "drag RoleWindow -200 0", "tap Btn_Buy", "call RoleWindow Panel_Shop_RoleWindow.On_BtnClick", "show"));
        string offer = output.Split("> tap Btn_Buy")[0];
        Assert.Equal("GoldRMBCount \"10\"", offer.Line("GoldRMBCount"));
        Assert.Equal("BuyText \"10\"", offer.Line("BuyText"));
        Assert.Equal("Btn_Buy [Btn_Buy]", offer.Line("Btn_Buy"));
        string bought = output.Split("> tap Btn_Buy")[1];
        Assert.Contains("msg:buy success!", bought);
        Assert.Equal("GoldRMBCount \"0\"", bought.Line("GoldRMBCount"));
        Assert.Equal("BuyText \"Use\"", bought.Line("BuyText"));
        Assert.Contains("RoleItem_2 [role2_card]\n        Icon [role2_icon]\n      RoleItem_3", bought.Of("show"));
        // The second tap on Btn_Buy uses the role bought with the first one, rather than buying it
        // again.
        Assert.Contains("msg:use:2", output.Split("> tap Btn_Buy")[2]);
        Assert.Equal("BuyText \"In use\"", output.Split("> tap Btn_Buy")[2].Split("> drag")[0].Line("BuyText"));
        Assert.DoesNotContain("msg", output.Of("tap Btn_Buy"));
        // On role 3 with no coins left, tapping Btn_Buy prints no message, while calling
        // On_BtnClick directly reports the missing coins.
        Assert.Contains("curID=3 msg:Gold coins are not enough!!!", output.Of("call RoleWindow"));
        Assert.Equal("GoldRMBCount \"0\"", output.Line("GoldRMBCount"));
    }

    [Fact]
    public void TheGamePlaysWithTheRoleInUse()
    {
        var commands = Shop;
        for (int i = 0; i < 10; i++) commands = Then(commands, "key F5");
        // Role 2 is bought and put in use, then level 1 is opened from the menu. The player shown
        // is Role_2 and not Role_1.
        string output = Game.Run(Then(commands, "drag RoleWindow -200 0", "tap Btn_Buy", "tap Btn_Buy", "tap Btn_Back", "tap Btn_Start", "tap cell_1", "wait 1.2", "show"));
        Assert.Equal("Role_2 @(-250, 250) rot=270", output.Line("Role_2"));
        Assert.Null(output.Line("Role_1"));
    }

    [Fact]
    public void F5AddsACoinAndTheShopCountFollowsAndTheRoleListScrollIsLogged()
    {
        string output = Game.Run(Then(Shop, "key F5", "show", "drag ScrollView 0 -100"));
        Assert.Equal("GoldRMBCount \"1\"", output.Line("GoldRMBCount"));
        Assert.Contains("> (0.0, -600.0)", output.Of("drag ScrollView"));
    }

    [Fact]
    public void InChineseTheShopPutsTheUnlockLevelFirstAndShowsChineseButtonText()
    {
        // Switching the language in settings before opening the shop is enough to show the shop's
        // lock and button texts in Chinese, with the unlock level first.
        string output = Game.Run("wait 0.2", "tap Btn_Setting", "tap Btn_Language", "tap Btn_Close", "tap Btn_Shop", "show");
        Assert.Equal("StateText \"15 关解锁\"", output.Line("StateText"));
        Assert.Equal("BuyText \"使用中\"", output.Line("BuyText"));
    }
}
