/*
 * Checks the start-up sequence: the Java-side calls made at launch, the menu scene loading only
 * after the first 0.1 second wait, and the callbacks that arrive later through android commands.
 * The first show is taken before any wait. The two ImgCallBack commands differ only in their
 * number, and only the second one, with 5, leads to the banner init call.
 */
using Xunit;

public class LaunchTests
{
    [Fact]
    public void LaunchStartsTheJavaSideAndLoadsTheMenuAfterATenthOfASecond()
    {
        string output = Game.Run("show", "wait 0.1", "show", "android PrivacyCallBack iKnow", "android ImgCallBack FullAdvEventIsSuccess 4 true",
            "android ImgCallBack FullAdvEventIsSuccess 5 true");
        Assert.Contains("java: Unity1Android.initPer()", output);
        Assert.Contains("java: UnityAndroid.initSdk()", output);
        Assert.Contains("java: Unity1Android.Privacy_Dialog(PrivacyCallBack)", output);
        Assert.Contains("java: Unity1Android.init({\"AdId\":\"YOUR_OPEN_AD_ID\", \"Ad_Type\":002, \"Ad_Location\":1}, ImgCallBack)", output);
        Assert.Contains("java: Unity1Android.VideoPreLoad(", output);
        // Everything before the first 0.1 second wait must lack the menu scene, and everything
        // after it must contain it.
        Assert.DoesNotContain("scene Level_01", output.Split("> wait 0.1")[0]);
        Assert.Contains("scene Level_01", output.After("> wait 0.1"));
        Assert.Contains("PPXSDKManager", output.After("> show"));
        Assert.Contains("DEV---", output.After("> android PrivacyCallBack"));
        // The callback numbered 4 must not start the banner, while the one numbered 5 must.
        Assert.DoesNotContain("YOUR_BANNER_AD_ID", output.Of("android ImgCallBack FullAdvEventIsSuccess 4 true"));
        Assert.Contains("java: Unity1Android.init({\"AdId\":\"YOUR_BANNER_AD_ID\"", output.Of("android ImgCallBack FullAdvEventIsSuccess 5 true"));
    }
}
