/*
 * Drives the ad, sign-in and exit flows through Game.Run, one scripted command per string, and
 * checks what the run printed: SDK calls echoed as java: or heyzap: lines, and the object lines of
 * each show. Of narrows the output to one command's share and Line to one object's line in the
 * last show. One test serves the ad status from a throwaway HTTP listener on loopback.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;
using static GameTests;

public class AdsTests
{
    [Fact]
    public void AFailedVideoAdPaysNothingAndClearsThePendingRewardAndAnUnsuccessfulOneAsksForTheInsertAd()
    {
        // The End report comes first with false, then with true, yet the coins must still read 0
        // and the ad button stay on screen, so the failed report has to drop the pending reward
        // before the later one arrives.
        string output = Game.Run(Then(Tutorial, "tap Btn_WinAdCoin", "android VideoCallBack DlgAdvEventEnd 6 false", "android VideoCallBack DlgAdvEventEnd 6 true",
            "android VideoCallBack DlgAdvEventIsSuccess -1 false", "wait 3", "show"));
        Assert.Contains("java: Unity1Android.startPlayAdv({\"AdId\":\"YOUR_VIDEO_AD_ID\", \"Ad_Type\":004, \"Ad_Location\":1}, VideoCallBack)", output.Of("tap Btn_WinAdCoin"));
        Assert.Equal("AllCoinText \"0\"", output.Line("AllCoinText"));
        Assert.NotNull(output.Line("Btn_WinAdCoin"));
        Assert.Contains("java: Unity1Android.init({\"AdId\":\"YOUR_INSERT_AD_ID\", \"Ad_Type\":001, \"Ad_Location\":1}, ImgCallBack)", output.Of("android VideoCallBack DlgAdvEventIsSuccess"));
    }

    [Fact]
    public void HeyzapStartsWithItsListenersShowsTheBannerAfterAFifthOfASecondAndHandlesItsButtons()
    {
        // The banner must not appear during the first 0.1 seconds, only during the wait after it.
        string output = Game.Run("wait 0.1", "wait 0.2", "call FyberUIManger FyberUIManger.RandomPlayAd", "tap Btn_AdTestSuite",
            "call FyberUIManger FyberUIManger.SetCanPlay", "show", "call FyberUIManger FyberUIManger.NotCanPlay", "show", "tap Btn_AdBack", "show");
        string loaded = output.Of("wait 0.1");
        Assert.Contains("heyzap: Start(YOUR_HEYZAP_PUBLISHER_ID, 0)", loaded);
        Assert.Contains("普通广告监听事件以添加\n激励广告监听事件以添加", loaded);
        Assert.DoesNotContain("HZBannerAd", loaded);
        Assert.Contains("heyzap: HZBannerAd.Destroy()\nheyzap: HZBannerAd.ShowWithOptions(bottom)", output.Of("wait 0.2"));
        Assert.Contains("java: Unity1Android.startPlayAdv(", output.Of("call FyberUIManger FyberUIManger.RandomPlayAd"));
        Assert.Contains("Fetch()", output.Of("call FyberUIManger FyberUIManger.RandomPlayAd"));
        Assert.Contains("heyzap: ShowMediationTestSuite()", output.Of("tap Btn_AdTestSuite"));
        // Three shows are scripted but only two screens are expected, so the run must end at the
        // Btn_AdBack tap; the first screen follows SetCanPlay, the second follows NotCanPlay with
        // the music source off.
        string[] shows = output.Shows();
        Assert.Equal("Music", shows[0].Line("Music"));
        Assert.Equal("Music (AudioSource off)", shows[1].Line("Music"));
        Assert.Contains("heyzap: OnBackPressed()", output.Of("tap Btn_AdBack"));
        Assert.Equal(2, shows.Length);
    }

    /// <summary>Serves the ad status on loopback while the host runs with AD_SERVER_URL pointing at it.</summary>
    private static string RunWithAdStatus(string status, params string[] commands)
    {
        // Port 0 lets the system pick a free port, read back below to build the URL.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var server = new Thread(() =>
        {
            try
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    // The request is read once and not parsed, so any path gets the same reply;
                    // Content-Length counts characters, which equals bytes for the ASCII statuses
                    // passed here.
                    stream.Read(new byte[4096], 0, 4096);
                    byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + status.Length + "\r\nConnection: close\r\n\r\n" + status);
                    stream.Write(reply, 0, reply.Length);
                }
            }
            catch (SocketException) { }
        });
        server.Start();
        // Tests run one at a time, as Game's assembly attribute sets, so no other run sees this
        // variable before the finally block clears it.
        Environment.SetEnvironmentVariable("AD_SERVER_URL", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");
        try { return Game.Run(commands); }
        finally
        {
            Environment.SetEnvironmentVariable("AD_SERVER_URL", null);
            listener.Stop();
            server.Join();
        }
    }

    [Fact]
    public void TheIosPluginShowsAdsOnlyWhileTheServerSaysOneAndTheOpenScreenAdOncePerLaunch()
    {
        string[] commands = { "wait 0.2", "call PlayIOSAD PlayIOSAD.InitADDll", "call PlayIOSAD PlayIOSAD.InitADDll", "call PlayIOSAD PlayIOSAD.PlayIOSAD_BannerAD 2",
            "call PlayIOSAD PlayIOSAD.PlayIOSAD_InsertPageAD", "call PlayIOSAD PlayIOSAD.RemoveBannerAd 2", "show" };
        string on = RunWithAdStatus("1", commands);
        Assert.DoesNotContain("Exception", on);
        // A phrase found once splits the line into two parts, so Length - 1 counts its
        // occurrences: InitADDll is logged twice, the open-screen ad only once.
        Assert.Equal(1, on.Line("IosLog").Split("开屏广告").Length - 1);
        Assert.Equal(2, on.Line("IosLog").Split("InitADDll..").Length - 1);
        Assert.Contains("调用iOS 显示Banner广告完成!", on.Of("call PlayIOSAD PlayIOSAD.PlayIOSAD_BannerAD"));
        Assert.Contains("调用iOS 显示插屏广告完成!", on.Of("call PlayIOSAD PlayIOSAD.PlayIOSAD_InsertPageAD"));

        // The same commands with status 0: nothing may throw and no ad may show.
        string off = RunWithAdStatus("0", commands);
        Assert.DoesNotContain("Exception", off);
        Assert.DoesNotContain("开屏广告", off.Line("IosLog"));
        Assert.DoesNotContain("显示Banner广告完成", off);
        Assert.DoesNotContain("显示插屏广告完成", off);
    }

    [Fact]
    public void SignInRunsAtTheMenuAndTheLeaderboardShowsTheBestScore()
    {
        string output = Game.Run(Then(Tutorial, "tap Btn_Home", "tap PaiHangBnagHave"));
        Assert.Contains("Authenticating success : ", output.Of("wait 0.2"));
        Assert.Contains("leaderboard best_level: 1", output.Of("tap PaiHangBnagHave"));
    }

    [Fact]
    public void EscapeAsksTheJavaPromptWhoseAnswerExitsTheGame()
    {
        // The trailing show must never be echoed: answering ExtGame exits, so no command after it
        // runs.
        string output = Game.Run("wait 0.2", "key Escape", "android ExtGameCallBack ExtGame", "show");
        Assert.Contains("java: UnityAndroid.ExtGame(ExtGameCallBack)", output.Of("key Escape"));
        Assert.Contains("java: UnityAndroid.Exit()", output.Of("android ExtGameCallBack ExtGame"));
        Assert.DoesNotContain("> show", output);
    }
}
