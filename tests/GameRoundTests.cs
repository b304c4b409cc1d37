/*
 * Plays whole rounds through Game.Run and GameTests' helpers (Level, Tutorial, Then, RunSeeded)
 * and checks sounds, rewards, effects and screens by the text the host prints. Where a round has
 * random content, every run gets the same seed, so a fact read from one run, such as which answer
 * picture is right, holds in the next. Assertions compare whole object lines and indented blocks
 * from a show, so spacing and the order of a line's parts matter.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static GameTests;

public class GameRoundTests
{
    /// <summary>Level 10 (a question cell at Box_20), started; the cells before it tapped, then the lid.</summary>
    private static readonly string[] Question = Level(10, "tap Btn_StartGame", "wait 4.5", "tap Box_7", "tap Box_13", "tap Box_14", "wait 0.5", "tap Box_20", "show");

    /// <summary>
    /// Takes the digit after question&lt;n&gt;_ in the Answer line, so a line holding question12_1
    /// gives Answer_1; if no Answer line is shown, Line gives null and Regex.Match throws.
    /// </summary>
    private static string RightAnswer(string output)
    {
        return "Answer_" + Regex.Match(output.Line("Answer"), @"question\d+_(\d)").Groups[1].Value;
    }

    [Fact]
    public void TheRightPictureContinuesAndFlashesTheRestOfThePath()
    {
        // Seed 3 in both runs keeps the same question, so the answer read from this first run is
        // the right one in the next.
        string first = RunSeeded(3, Question);
        Assert.Equal("QuestionSet <DaTi1+>", first.Line("QuestionSet"));
        Assert.Contains("Box_20 @(-50, -50) [theme4_special]\n            Path [theme4_lid] <GaiZi>", first.Of("show"));
        // The right answer is tapped twice with a show between; Of takes the last matching
        // command, so the Move check below covers only the second tap.
        string output = RunSeeded(3, Then(Question, "tap " + RightAnswer(first), "show", "tap " + RightAnswer(first)));
        // Index 1 of the split is what followed the first answer tap, up to the second.
        Assert.Contains("sound: DaDui", output.Split("> tap Answer_")[1]);
        Assert.DoesNotContain("sound: Move", output.Of("tap " + RightAnswer(first)));
        Assert.Equal("QuestionSet <DaTi1->", output.Line("QuestionSet"));
        Assert.Contains("Box_19 @(-150, -50) [theme4_cell]\n            Path [theme4_hint] <Tishi>", output.Of("show"));
        Assert.Contains("Box_1 @(-150, 250) [theme4_cell]\n            Path [theme4_hint] <Tishi>", output.Of("show"));
    }

    [Fact]
    public void AWrongPictureLoses()
    {
        string first = RunSeeded(3, Question);
        // Whichever of the two answer buttons is not the right one.
        string wrong = new[] { "Answer_0", "Answer_1" }.First(a => a != RightAnswer(first));
        string output = RunSeeded(3, Then(Question, "tap " + wrong, "wait 2.1", "show"));
        // After takes everything following the last answer tap; the 2.1 s wait lets the lose page
        // appear before the show.
        Assert.Contains("sound: DaCuoOrDianCuo", output.After("> tap Answer_"));
        Assert.NotNull(output.Line("LosePage"));
    }

    [Fact]
    public void TheStationFlashesTheRestOfThePathAndPlayResumes()
    {
        string output = Game.Run(Level(9, "tap Btn_StartGame", "wait 3.1", "tap Box_34", "tap Box_35", "tap Box_29", "tap Box_28", "tap Box_27", "tap Box_26",
            "wait 0.5", "tap Box_20", "show", "tap Box_21", "wait 1.6", "tap Box_21"));
        string screen = output.Of("show");
        Assert.Contains("Box_20 @(-50, -50) [theme4_special]\n            Path [theme4_station]", screen);
        foreach (string box in new[] { "Box_21 @(50, -50)", "Box_22 @(150, -50)", "Box_16 @(150, 50)" })
        {
            Assert.Contains(box + " [theme4_cell]\n            Path [theme4_hint] <Tishi>", screen);
        }
        // Index 1 is the first Box_21 tap, right after the show, which prints 暂停; Of takes the
        // second, after wait 1.6, which must move the player again.
        Assert.Contains("暂停", output.Split("> tap Box_21")[1]);
        Assert.Contains("sound: Move", output.Of("tap Box_21"));
    }

    [Fact]
    public void TheTeleportJumpsThePlayerAheadWithBothEffects()
    {
        string[] toTheTeleport = Level(7, "tap Btn_StartGame", "wait 4.5", "tap Box_34", "tap Box_33", "tap Box_27", "tap Box_21", "wait 0.5", "tap Box_15", "wait 0.5");
        // Seed 1 fixes the random content; shows[0] is taken on the teleport cell, shows[1] four
        // seconds after tapping Box_9.
        string output = RunSeeded(1, Then(toTheTeleport, "show", "tap Box_9", "wait 4", "show", "tap Box_0"));
        string[] shows = output.Shows();
        Assert.Equal("Role_1 @(50, 50) <ChuanSong>", shows[0].Line("Role_1"));
        Assert.Equal("TpStartEffect @(50, 50) <TpStart>", shows[0].Line("TpStartEffect"));
        // Index 2 is what followed the second echoed wait 0.5, where the teleport voice must
        // sound.
        Assert.Contains("sound: TpVoice", output.Split("> wait 0.5")[2]);
        Assert.Contains("暂停", output.Of("tap Box_9"));
        Assert.Equal("Role_1 @(-150, 250)", shows[1].Line("Role_1"));
        Assert.Equal("TpEndEffect @(-150, 250) <TpEnd>", shows[1].Line("TpEndEffect"));
        Assert.Contains("sound: Move", output.Of("tap Box_0"));
        // Level 7 has its teleport even when the random roll (seed 2) would give none.
        Assert.Contains("sound: TpVoice", RunSeeded(2, toTheTeleport));
    }

    [Fact]
    public void FiveQuickRightTapsInARowSendACoinThatIsCreditedOnArrival()
    {
        // FlyCoin is absent before the Box_8 tap, present right after it with CoinText still 0,
        // and gone a second later when CoinText reads 1.
        string output = Game.Run(Then(Tutorial, "tap Btn_Retry", "wait 1.2", "tap Btn_StartGame", "wait 4.5", "tap Box_1", "tap Box_2", "show", "tap Box_8", "show", "wait 1", "show"));
        string[] shows = output.Shows();
        Assert.Null(shows[0].Line("FlyCoin"));
        Assert.StartsWith("FlyCoin @(", shows[1].Line("FlyCoin"));
        Assert.Equal("CoinText \"0\"", shows[1].Line("CoinText"));
        Assert.Null(shows[2].Line("FlyCoin"));
        Assert.Equal("CoinText \"1\"", shows[2].Line("CoinText"));
        Assert.Contains("sound: HuoBi", output.Of("wait 1"));
    }

    [Fact]
    public void AFirstClearStoresTheTimeRaisesTheBestLevelOffersTwentyAndPostsTheScore()
    {
        string output = Game.Run(Then(GameTests.Tutorial, "show", "tap Btn_LevelSelect", "show"));
        string[] shows = output.Shows();
        // A first clear in one second stores 1s as both pass and best time and offers +20 with no
        // new skin.
        Assert.Equal("PassTimeText \"1s\"", shows[0].Line("PassTimeText"));
        Assert.Equal("BestTimeText \"1s\"", shows[0].Line("BestTimeText"));
        Assert.Equal("WinFreeCoinText \"+20\"", shows[0].Line("WinFreeCoinText"));
        Assert.Null(shows[0].Line("WinNewSkin"));
        Assert.Contains("GooglePlay: PostScore 1 : True", output);
        // In level select the cleared cell 1 shows its time, cell 2 is open without one and cell 3
        // is closed: with best level 1, cells are open up to one past the best.
        Assert.Contains("cell_1 [cell]\n            Passed [cell_passed]\n            Level \"1\"\n            Open\n              Time \"1s\"", shows[1]);
        Assert.Contains("cell_2 [cell]\n            Passed [cell_passed]\n            Level \"2\"\n            Open\n", shows[1]);
        Assert.Contains("cell_3 [cell]\n            Passed [cell_passed]\n            Level \"3\"\n            Close", shows[1]);

        // Clearing level 1 again offers only +5.
        string replay = Game.Run(Then(GameTests.Tutorial, "tap Btn_Retry", "wait 1.2", "tap Btn_StartGame", "wait 4.5", "tap Box_1", "tap Box_2", "tap Box_8", "wait 3", "show"));
        Assert.Equal("WinFreeCoinText \"+5\"", replay.Line("WinFreeCoinText"));
    }

    [Fact]
    public void ClearingLevelFifteenUnlocksANewTheme()
    {
        string output = Game.Run(Level(15, "tap Btn_StartGame", "wait 3.1", "tap Box_4", "tap Box_5", "tap Box_11", "tap Box_17", "tap Box_23", "tap Box_29", "tap Box_35",
            "wait 0.5", "tap Box_34", "wait 1.6", "tap Box_33", "tap Box_32", "tap Box_26", "tap Box_27", "wait 2.5", "show", "tap Btn_GoShop", "show"));
        string[] shows = output.Shows();
        Assert.Equal("WinNewSkin [new_theme]", shows[0].Line("WinNewSkin"));
        Assert.Equal("WinFreeCoinText \"+20\"", shows[0].Line("WinFreeCoinText"));
        Assert.Contains("Theme_1 [theme1_tile]\n      State\n        StateText \"Unlocked\"", shows[1]);
    }

    [Fact]
    public void LosingOffersCoinsAndMoreHintsAfterRepeatedLossesAndTheBuyPanelOnceCoinsReachTheCheapestRole()
    {
        // One losing round: start, tap Box_7, wait 2.1 for the lose page, show. It runs twice
        // after Tutorial, then once more after ten F5 presses, giving shows 0 to 2.
        string[] lose = { "tap Btn_Retry", "wait 1.2", "tap Btn_StartGame", "wait 4.5", "tap Box_7", "wait 2.1", "show" };
        string[] commands = Then(GameTests.Tutorial, lose).Concat(lose).ToArray();
        for (int i = 0; i < 10; i++) commands = Then(commands, "key F5");
        string[] shows = Game.Run(Then(commands, lose)).Shows();
        // The first loss offers +5 coins, +1 hint and no buy button; the second raises the hint
        // offer to +2; by the third AllCoinText reads 10 and Btn_LoseCanBuy appears.
        Assert.Equal("LoseFreeCoinText \"+5\"", shows[0].Line("LoseFreeCoinText"));
        Assert.Equal("LoseFreeTiShiText \"+1\"", shows[0].Line("LoseFreeTiShiText"));
        Assert.Null(shows[0].Line("Btn_LoseCanBuy"));
        Assert.Equal("LoseFreeTiShiText \"+2\"", shows[1].Line("LoseFreeTiShiText"));
        Assert.Equal("AllCoinText \"10\"", shows[2].Line("AllCoinText"));
        Assert.Equal("Btn_LoseCanBuy [Btn_LoseCanBuy]", shows[2].Line("Btn_LoseCanBuy"));
    }

    [Fact]
    public void ResultButtonsGoToTheNextLevelRetryOrOtherScenesAndShare()
    {
        string output = Game.Run(Then(GameTests.Tutorial, "tap Btn_Share", "tap Btn_Next", "wait 1.2", "show"));
        Assert.Contains("分享最好时间", output.Of("tap Btn_Share"));
        Assert.Equal("LevelText \"2\"", output.Line("LevelText"));
        Assert.Null(output.Line("GameOverPage"));
        Assert.Contains("scene Level_Shop", Game.Run(Then(GameTests.Tutorial, "tap Btn_GoShop")).Of("tap Btn_GoShop"));
        Assert.Contains("scene Level_01", Game.Run(Then(GameTests.Tutorial, "tap Btn_Home")).Of("tap Btn_Home"));
        Assert.Contains("scene Level_SelectLevel", Game.Run(Then(GameTests.Tutorial, "tap Btn_LevelSelect")).Of("tap Btn_LevelSelect"));
        // If each press goes up one level from 15, twenty-six presses would reach 41, so the
        // expected 40 means the presses stop there.
        string[] last = Level(15);
        for (int i = 0; i < 26; i++) last = Then(last, "call UI_GameOver UI_GameOver.OneMoreBtn");
        Assert.Equal("LevelText \"40\"", Game.Run(Then(last, "show")).Line("LevelText"));
    }

    [Fact]
    public void AFinishedAdForCoinsCountsThemInOneByOneWithAFlyingCoin()
    {
        // Right after the reward callback the flying coin shows, the button is gone and the count
        // is still 0; 1.5 s later it is partway, 1 to 19, and a second after that it reads 20.
        string output = Game.Run(Then(GameTests.Tutorial, "tap Btn_WinAdCoin", "android VideoCallBack DlgAdvEventEnd 6 true", "show", "wait 1.5", "show", "wait 1", "show"));
        Assert.Contains("java: Unity1Android.startPlayAdv({\"AdId\":\"YOUR_VIDEO_AD_ID\"", output.Of("tap Btn_WinAdCoin"));
        string[] shows = output.Shows();
        Assert.NotNull(shows[0].Line("RewardCoin"));
        Assert.Null(shows[0].Line("Btn_WinAdCoin"));
        Assert.Equal("AllCoinText \"0\"", shows[0].Line("AllCoinText"));
        int counted = int.Parse(Regex.Match(shows[1].Line("AllCoinText"), @"\d+").Value);
        Assert.InRange(counted, 1, 19);
        Assert.Equal("AllCoinText \"20\"", shows[2].Line("AllCoinText"));
        Assert.Contains("sound: HuoBi", output.Of("wait 1.5"));
    }

    [Fact]
    public void AnAdForHintsAddsTheOfferedHints()
    {
        // After a loss the hint ad is watched; its button must go, and after Retry the hint count
        // reads 4.
        string output = Game.Run(Then(GameTests.Tutorial, "tap Btn_Retry", "wait 1.2", "tap Btn_StartGame", "wait 4.5", "tap Box_7", "wait 2.1",
            "tap Btn_LoseAdHint", "android VideoCallBack DlgAdvEventEnd 6 true", "show", "tap Btn_Retry", "show"));
        Assert.Null(output.Shows()[0].Line("Btn_LoseAdHint"));
        Assert.Equal("TiShiText \"4\"", output.Line("TiShiText"));
    }

    [Fact]
    public void ChangeLanguageSwitchesItsLabelsAndLoadLevelLoadsALevel()
    {
        // Each Btn_ChangeLanguage tap swaps the labels, English after the first and Chinese after
        // the second; then level 3 is loaded and started, and half a second in five path cells
        // flash.
        string output = Game.Run(Then(GameTests.Tutorial, "tap Btn_Retry", "tap Btn_ChangeLanguage", "show", "tap Btn_ChangeLanguage", "show",
            "call ChangeLanguage ChangeLanguage.LoadLevel 3", "wait 1.2", "tap Btn_StartGame", "wait 0.5", "show"));
        string[] shows = output.Shows();
        Assert.Equal("Lang_1 \"Start\"", shows[0].Line("Lang_1"));
        Assert.Equal("Lang_14 \"In use\"", shows[0].Line("Lang_14"));
        Assert.Equal("Lang_1 \"开始\"", shows[1].Line("Lang_1"));
        Assert.Equal(5, shows[2].Split('\n').Count(l => l.Trim() == "Path [theme4_path] <Show_Flash>"));
    }

    [Fact]
    public void SpaceClearsTheTimesSetsBestLevelFourteenAndEmptiesTheCoins()
    {
        // The ad coins are counted in during wait 3 before Space; afterwards level 1 keeps no
        // time, cells are open through 15 and closed from 16, one past best level fourteen, and
        // the menu shows 0 coins.
        string output = Game.Run(Then(GameTests.Tutorial, "tap Btn_WinAdCoin", "android VideoCallBack DlgAdvEventEnd 6 true", "wait 3", "key Space", "tap Btn_LevelSelect", "show"));
        string screen = output.Of("show");
        Assert.Contains("Level \"1\"\n            Open\n              Time \"\"", screen);
        Assert.Contains("Level \"15\"\n            Open", screen);
        Assert.Contains("Level \"16\"\n            Close", screen);
        Assert.Equal("CoinText \"0\"", Game.Run(Then(GameTests.Tutorial, "tap Btn_WinAdCoin", "android VideoCallBack DlgAdvEventEnd 6 true", "wait 3", "key Space", "tap Btn_Home", "show")).Line("CoinText"));
    }
}
