/*
 * Drives the game headlessly through scripted command lists and checks the text that Game.Run
 * returns for level loading, the tutorial, the start reveal, taps on the path, losing, countdowns
 * and hints. Most scripts are built from the Tutorial sequence, because these tests need it
 * finished before a level plays normally. Then appends steps, Replay restarts level 1, and Level
 * jumps to any level from the select screen. Assertions pick named lines and sections out of the
 * returned output with the Line, Of, After and Shows helpers.
 */
using System;
using System.Linq;
using Xunit;

public class GameTests
{
    /// <summary>First play: level 1 from the level select, its tutorial played through to the win page.</summary>
    public static readonly string[] Tutorial =
    {
        "wait 0.2", "tap Btn_Start", "tap cell_1", "wait 4", "tap Btn_ZhiYinNext", "tap Btn_ZhiYinNext", "tap Btn_ZhiYinNext",
        "tap Btn_StartGame", "wait 4.5", "tap Box_1", "tap Box_2", "tap Box_8", "wait 1", "tap Btn_ZhiYinOk",
    };

    /// <summary>Level 1 again after the tutorial, started, its path shown and play unpaused.</summary>
    private static readonly string[] Replay = Then(Tutorial, "tap Btn_Retry", "wait 1.2", "tap Btn_StartGame", "wait 4.5");

    /// <summary>After the tutorial: best level 14 (Space), then level N from the level select, its intro closed.</summary>
    public static string[] Level(int n, params string[] more)
    {
        // Key Space must come before the level select so that cell N is open. For example,
        // Level(15) is Tutorial, five steps, then any extra steps in order.
        return Then(Tutorial, "key Space", "tap Btn_LevelSelect", "tap cell_" + n, "wait 1.2", "tap Btn_ElementStart").Concat(more).ToArray();
    }

    /// <summary>
    /// Builds a new array and leaves start unchanged, so shared sequences such as Tutorial can be
    /// extended by any number of tests.
    /// </summary>
    public static string[] Then(string[] start, params string[] more) { return start.Concat(more).ToArray(); }

    public static string RunSeeded(int seed, string[] commands)
    {
        // The SEED variable is cleared in finally, even when Run throws, so it cannot leak into
        // other tests in the same process.
        Environment.SetEnvironmentVariable("SEED", seed.ToString());
        try { return Game.Run(commands); }
        finally { Environment.SetEnvironmentVariable("SEED", null); }
    }

    [Fact]
    public void TappingAnOpenLevelStoresItAndLoadsTheGameOnce()
    {
        // Two direct OnClick_Level calls on the same cell check that the second call does not load
        // the game scene again.
        string output = Game.Run("wait 0.2", "tap Btn_Start", "call cell_1 SelectLevelCell.OnClick_Level", "call cell_1 SelectLevelCell.OnClick_Level", "show");
        // Splitting on a marker gives one more piece than there are matches, so Length - 1 counts
        // the scene loads; it must be 1.
        Assert.Equal(1, output.Split("scene MainScene").Length - 1);
        Assert.Equal("LevelText \"1\"", output.Line("LevelText"));
    }

    [Fact]
    public void ALevelLoadsItsPathMapPlayerIntroAndCounters()
    {
        // Btn_Next on the win page loads level 2. The first show comes before the 1.2 second wait,
        // so no player is placed yet; the second show comes after it.
        string[] shows = Game.Run(Then(Tutorial, "tap Btn_Next", "show", "wait 1.2", "show")).Shows();
        Assert.Null(shows[0].Line("Role_1"));
        Assert.Contains("Box_4 @(150, 250) [theme4_cell]\n            EndPoint [theme4_cell]", shows[1]);
        Assert.Equal("Role_1 @(-150, 50)", shows[1].Line("Role_1"));
        Assert.Equal("MapBg [theme4_map]", shows[1].Line("MapBg"));
        Assert.Equal("Box_0 @(-250, 250) [theme4_cell]", shows[1].Line("Box_0"));
        Assert.Equal("LevelText \"2\"", shows[1].Line("LevelText"));
        Assert.Equal("TiShiText \"3\"", shows[1].Line("TiShiText"));
        Assert.Equal("CoinText \"0\"", shows[1].Line("CoinText"));
        Assert.Equal("Theme_4 [theme4_anim]", shows[1].Line("Theme_4"));
        Assert.Null(shows[1].Line("Theme_1"));
        Assert.Equal("ElementName \"Countdown\"", shows[1].Line("ElementName"));
        Assert.Equal("ElementImage [element1_en]", shows[1].Line("ElementImage"));
    }

    [Fact]
    public void TheTutorialStepsThroughItsPointersAndIsNotShownAgain()
    {
        // The pointers advance with each Btn_ZhiYinNext. A wrong tap on Box_7 and a retry replay
        // the tutorial, because it is not marked done until level 1 is won.
        string[] shows = Game.Run("wait 0.2", "tap Btn_Start", "tap cell_1", "wait 4", "show", "tap Btn_ZhiYinNext", "show", "tap Btn_ZhiYinNext", "tap Btn_ZhiYinNext", "show",
            "tap Btn_StartGame", "wait 4.5", "tap Box_7", "wait 2.1", "tap Btn_Retry", "wait 4", "tap Btn_ZhiYinNext", "tap Btn_ZhiYinNext", "tap Btn_ZhiYinNext", "show").Shows();
        Assert.Equal("Tutorial <zhiyin0>", shows[0].Line("Tutorial"));
        Assert.NotNull(shows[0].Line("ZhiYin_0 [pointer0]"));
        // The three level 1 path cells are shown with the FirstShow animation while the first
        // pointer is up.
        Assert.Equal(3, shows[0].Split('\n').Count(l => l.Trim() == "Path [theme4_path] <FirstShow>"));
        Assert.Null(shows[0].Line("Btn_StartGame"));
        Assert.NotNull(shows[1].Line("ZhiYin_1 [pointer1]"));
        Assert.Equal("Tutorial <zhiyin3>", shows[2].Line("Tutorial"));
        Assert.DoesNotContain("Path [", shows[2]);
        Assert.NotNull(shows[2].Line("Btn_StartGame"));
        Assert.Equal("Tutorial <zhiyin3>", shows[3].Line("Tutorial"));
        Assert.NotNull(shows[3].Line("Btn_StartGame"));

        // After the full tutorial and a win, level 2 opens from the menu with no tutorial and the
        // start button already available.
        string done = Game.Run(Then(Tutorial, "show", "tap Btn_Home", "tap Btn_Start", "tap cell_2", "wait 4", "show"));
        Assert.NotNull(done.Shows()[0].Line("WinPage"));
        Assert.Null(done.Line("Tutorial"));
        Assert.NotNull(done.Line("Btn_StartGame"));
    }

    [Fact]
    public void StartShowsOddThenEvenCellsThenUnpauses()
    {
        // The first tap on Box_1 lands during the reveal, and the last one comes 4.2 seconds after
        // start, once the reveal is over.
        string output = Game.Run(Then(Tutorial, "tap Btn_Retry", "wait 1.2", "tap Btn_StartGame", "tap Box_1", "show", "wait 1.8", "show", "wait 2.4", "tap Box_1"));
        string[] shows = output.Shows();
        Assert.Contains("Box_1 @(-150, 250) [theme4_cell]\n            Path [theme4_path] <Show>", shows[0]);
        Assert.Contains("Box_8 @(-50, 150) [theme4_cell]\n            Path [theme4_path] <Show>", shows[0]);
        Assert.DoesNotContain("Box_2 @(-50, 250) [theme4_cell]\n            Path", shows[0]);
        Assert.Contains("Box_2 @(-50, 250) [theme4_cell]\n            Path [theme4_path] <Show>", shows[1]);
        Assert.DoesNotContain("Box_1 @(-150, 250) [theme4_cell]\n            Path", shows[1]);
        // Index ^2 of the split is the text between the second-to-last and the last tap on Box_1,
        // which is the reply to the tap made during the reveal.
        Assert.Contains("暂停", output.Split("> tap Box_1")[^2]);
        Assert.Contains("sound: Move", output.Of("tap Box_1"));
    }

    [Fact]
    public void RightCellsMoveThePlayerTapsBeforeStartOrAfterTheEndDoNothingAndTheLastCellWins()
    {
        // Box_1 is tapped before the restarted level begins, then again after the reveal, with
        // shows taken after one move, after the full path and after a tap past the end.
        string output = Game.Run(Then(Tutorial, "tap Btn_Retry", "tap Box_1", "wait 1.2", "tap Btn_StartGame", "wait 4.5",
            "tap Box_1", "wait 0.5", "show", "tap Box_2", "tap Box_8", "wait 1", "show", "tap Box_3", "wait 2", "show"));
        string[] shows = output.Shows();
        // Piece 0 comes before the tutorial's tap on Box_1 and piece 1 after it, so piece 2 holds
        // the reply to the tap made before Btn_StartGame.
        Assert.Contains("未开始", output.Split("> tap Box_1")[2]);
        Assert.Equal("Role_1 @(-150, 250) rot=270 <DaiJi>", shows[0].Line("Role_1"));
        Assert.Equal("Role_1 @(-50, 50) rot=180 <DaiJi>", shows[1].Line("Role_1"));
        Assert.Null(shows[1].Line("WinPage"));
        Assert.Contains("结束", output.Of("tap Box_3"));
        Assert.NotNull(shows[2].Line("WinPage"));
        Assert.Contains("sound: Win", output.Of("wait 2"));
    }

    [Fact]
    public void AWrongCellShowsTheCrossAndTheDeathThenTheLosePageTwoSecondsLater()
    {
        // Shows come at 0, 1.8 and 2.1 seconds after the wrong tap, which brackets the two-second
        // delay before the lose page.
        string output = Game.Run(Then(Replay, "tap Box_7", "show", "wait 1.8", "show", "wait 0.3", "show"));
        string[] shows = output.Shows();
        Assert.Contains("Box_7 @(-150, 150) [theme4_cell]\n            Path [cross]", shows[0]);
        Assert.Equal("Role_1 @(-250, 250) rot=270 <Death>", shows[0].Line("Role_1"));
        Assert.Contains("sound: DaCuoOrDianCuo", output.Of("tap Box_7"));
        Assert.Null(shows[1].Line("LosePage"));
        Assert.NotNull(shows[2].Line("LosePage"));
        Assert.Equal("Lose_En [lose_en]", shows[2].Line("Lose_En"));
        Assert.Null(shows[2].Line("Role_1"));
    }

    [Fact]
    public void ThePerTapCountdownShowsItsLastFiveSecondsAndRunningOutLoses()
    {
        // On level 2, shows come 2, 3 and 12 seconds after the tap on Box_7. The countdown is
        // hidden at 2 seconds, reads 5 with its sound at 3 seconds, and has run out by 12 seconds.
        string output = Game.Run(Then(Tutorial, "tap Btn_Next", "wait 1.2", "tap Btn_ElementStart", "tap Btn_StartGame", "wait 5.6", "tap Box_7",
            "wait 2", "show", "wait 1", "show", "wait 9", "show"));
        string[] shows = output.Shows();
        Assert.Null(shows[0].Line("DaoJiShi"));
        Assert.Equal("DaoJiShiText \"5\"", shows[1].Line("DaoJiShiText"));
        Assert.Contains("sound: DaoJiShi", output.Of("wait 1"));
        Assert.NotNull(shows[2].Line("LosePage"));
    }

    [Fact]
    public void TimedModeCountsTheWholeRoundWithItsIconAndLosesAfterZero()
    {
        string[] commands = Level(15);
        // Each OneMoreBtn call moves one level on, so 15 + 6 gives the level 21 checked below.
        for (int i = 0; i < 6; i++) commands = Then(commands, "call UI_GameOver UI_GameOver.OneMoreBtn");
        // The clock reads 40 before start and 33 ten seconds after it, so only about seven of
        // those seconds are counted. After 30 more seconds it reads 3, and 8 seconds later the
        // round is lost.
        string[] shows = Game.Run(Then(commands, "wait 1.2", "show", "tap Btn_ElementStart", "tap Btn_StartGame", "wait 10", "show", "wait 30", "show", "wait 8", "show")).Shows();
        Assert.Equal("LevelText \"21\"", shows[0].Line("LevelText"));
        Assert.Equal("ElementName \"Time limit\"", shows[0].Line("ElementName"));
        Assert.NotNull(shows[0].Line("LimitTime [limit_time]"));
        Assert.Equal("DaoJiShiText \"40\"", shows[0].Line("DaoJiShiText"));
        Assert.Equal("DaoJiShiText \"33\"", shows[1].Line("DaoJiShiText"));
        Assert.Equal("DaoJiShiText \"3\"", shows[2].Line("DaoJiShiText"));
        Assert.NotNull(shows[3].Line("LosePage"));
    }

    [Fact]
    public void AHintSpendsAStoredHintFlashesTheNextTwoCellsAndAtMostThreeARound()
    {
        // Hints cost one stored hint each: 3 becomes 2. Box_1 is tapped during the flash and again
        // after 1.6 seconds. The third hint in the round is one too many, so the last show no
        // longer has the idle Hint line.
        string output = Game.Run(Then(Replay, "tap Hint", "show", "tap Box_1", "wait 1.6", "tap Box_1", "tap Hint", "wait 1.6", "tap Hint", "show"));
        string[] shows = output.Shows();
        Assert.Equal("TiShiText \"2\"", shows[0].Line("TiShiText"));
        Assert.Contains("Box_1 @(-150, 250) [theme4_cell]\n            Path [theme4_hint] <Tishi>", shows[0]);
        Assert.Contains("Box_2 @(-50, 250) [theme4_cell]\n            Path [theme4_hint] <Tishi>", shows[0]);
        Assert.DoesNotContain("Box_8 @(-50, 150) [theme4_cell]\n            Path", shows[0]);
        Assert.Contains("暂停", output.Split("> tap Box_1")[^2]);
        Assert.Contains("sound: Move", output.Split("> tap Box_1")[^1]);
        Assert.Null(shows[1].Line("Hint [hint] <Idle>"));

        // On level 10, after the player reaches Box_14, the hint flashes Box_19. The special
        // Box_20 keeps its lid in both shows, during the flash and after it.
        string[] question = Game.Run(Level(10, "tap Btn_StartGame", "wait 4.5", "tap Box_7", "tap Box_13", "tap Box_14", "tap Hint", "show", "wait 1.6", "show")).Shows();
        Assert.Contains("Box_19 @(-150, -50) [theme4_cell]\n            Path [theme4_hint] <Tishi>", question[0]);
        Assert.All(question, screen => Assert.Contains("Box_20 @(-50, -50) [theme4_special]\n            Path [theme4_lid] <GaiZi>", screen));
    }

    [Fact]
    public void WithNoStoredHintsLeftOrAfterTheRoundTheHintDoesNothing()
    {
        // A hint tapped after a wrong cell ends the round costs nothing and flashes nothing.
        string over = Game.Run(Then(Replay, "tap Box_7", "tap Hint", "show"));
        Assert.Equal("TiShiText \"3\"", over.Line("TiShiText"));
        Assert.DoesNotContain("<Tishi>", over.Of("show"));

        // Three hints are used and the level is won, then the level is replayed. The fourth hint
        // finds 0 stored hints and does nothing, and the winning taps still move the player after
        // each 1.6 second flash.
        string output = Game.Run(Then(Replay, "tap Hint", "wait 1.6", "tap Hint", "wait 1.6", "tap Hint", "wait 1.6", "tap Box_1", "tap Box_2", "tap Box_8", "wait 3",
            "tap Btn_Retry", "wait 1.2", "tap Btn_StartGame", "wait 4.5", "tap Hint", "show"));
        Assert.Equal("TiShiText \"0\"", output.Line("TiShiText"));
        Assert.DoesNotContain("<Tishi>", output.Of("show"));
        Assert.Contains("sound: Move", output.Split("> tap Box_1").Last());
    }
}
