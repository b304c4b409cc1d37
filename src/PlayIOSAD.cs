/*
 * Drives iOS ads through native plugin functions, gated by a status number fetched from a server.
 * Start sends one GET to ADServerUrl; a 200 reply is parsed into CurrentStatus and saved with
 * PlayerAccountDB.SetIosState. The splash, banner and interstitial methods show an ad only while
 * CurrentStatus is 1. InitADDll registers the app ID and shows the splash only while the saved
 * OpenApp flag is 0. ShowMsg appends timestamped lines to an optional on-screen log.
 */
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class PlayIOSAD : MonoBehaviour
{
    /// <summary>
    /// Starts at 0, so no ad is shown until a server reply sets it; only the value 1 enables ads.
    /// </summary>
    public int CurrentStatus = 0;

    public Text mLogTxt;

    /// <summary>
    /// __Internal binds these to functions linked into the app's own native code.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void unityRegisteredAppID(string unityAppID);

    [DllImport("__Internal")]
    private static extern void unityOpenScreeenAdAction();

    [DllImport("__Internal")]
    private static extern void unityBannerAdAction(int bannerPosition);

    [DllImport("__Internal")]
    private static extern void unityInsetScreenAdAction();

    [DllImport("__Internal")]
    private static extern void removeBannerAdView();

    public string m_UnityAppID = "testtest";
    public string m_ADServerUrl = "www.baidu.com";

    private StringBuilder m_sLog = new StringBuilder();

    public static PlayIOSAD Instance = null;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        StartCoroutine(SendUrl());
    }

    public string ADServerUrl = "http://203.0.113.10:8800";
    private System.Collections.IEnumerator SendUrl()
    {
        using (UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Get(ADServerUrl))
        {
            yield return www.Send();

            // On a network error the code only logs, and CurrentStatus keeps its current value.
            if (www.error != null)
            {
                Debug.Log(www.error);
            }
            else
            {
                if (www.responseCode == 200)
                {
                    Debug.Log(www.downloadHandler.text);
                    // TryParse writes 0 when the body isn't an integer, so a text reply turns ads
                    // off; a body of 1 turns them on.
                    int.TryParse(www.downloadHandler.text, out CurrentStatus);
                    PlayerAccountDB.SetIosState(CurrentStatus);
                }
            }
        }
    }

    private void ShowMsg(string msg)
    {
        m_sLog.AppendLine(string.Format("{0}  {1}", Time.time, msg));
        if (mLogTxt != null)
        {
            mLogTxt.text = m_sLog.ToString();
        }
    }

    public void InitADDll()
    {

        ShowMsg("InitADDll..");
        unityRegisteredAppID(m_UnityAppID);

        //开屏广告，每次进入游戏，展示一次开屏广告
        if (PlayerAccountDB.OpenApp == 0)
        {
            PlayIOSAD_OpenScreeenAD();
            PlayerAccountDB.SetOpenApp(1);
        }
    }

    /// <summary>
    /// 开屏广告，主动调用有效，不可以单次启动游戏多次调用，单次启动游戏多次调用会合并请求到同一个广告主的投放
    /// </summary>
    public void PlayIOSAD_OpenScreeenAD()
    {
        // Devices whose model name starts with iPa get no splash ad.
        if (UnityEngine.SystemInfo.deviceModel.ToString().Substring(0, 3) == "iPa")
        {
            return;
        }

        if (CurrentStatus != 1)
        {
            return;
        }

        Debug.Log("开屏");

        unityOpenScreeenAdAction();

        ShowMsg("开屏广告");
    }

    /// <summary>
    /// banner广告ad，主动调用有效，不可以单次多次调用，单次多次调用会合并请求到同一个广告主的投放
    /// 广告会把按钮盖住，请不要调用会盖住按钮的广告位
    /// </summary>
    public void PlayIOSAD_BannerAD(int bannerPosition)
    {
        // Any current banner is removed first, so repeated calls don't stack banners, and a status
        // other than 1 leaves none on screen.
        removeBannerAdView();
        if (CurrentStatus == 1)
        {
            unityBannerAdAction(bannerPosition);
            Debug.LogFormat("{0} 调用iOS 显示Banner广告完成!", Time.time);

            ShowMsg("调用iOS 显示Banner广告完成");

        }
        else
        {
            RemoveBannerAd(bannerPosition);
        }

    }

    public void RemoveBannerAd(int bannerPosition)
    {      
        removeBannerAdView(); 
    }


    /// <summary>
    /// 插屏广告
    /// 广告会把按钮盖住，请不要调用会盖住按钮的广告位
    /// </summary>
    public void PlayIOSAD_InsertPageAD()
    {
        if (CurrentStatus == 1)
        {

            unityInsetScreenAdAction();
            Debug.LogFormat("{0} 调用iOS 显示插屏广告完成!", Time.time);
        }
    }
}
