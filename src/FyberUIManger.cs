/*
 * Starts Heyzap ads and turns their display results into the game's ad event. Awake publishes the
 * instance. Start starts Heyzap and registers two display listeners, one for normal video ads and
 * one for incentivized ads. Both listeners report outcomes through SendCommonEvent.SendEvent_AD as
 * ShowResult.Finished or Failed. The show methods pair Heyzap fetches with PPXSDKManager playback,
 * so PPXSDKManager.Instance must exist before InterstitialAdsOnclick or RandomPlayAd runs.
 */
using System;
using JALMEDEX;
using UnityEngine;
using UnityEngine.Advertisements;


public class FyberUIManger : MonoBehaviour {


	/// <summary>
	/// Only its enabled flag is changed, by SetCanPlay and NotCanPlay; it has to be assigned in the
	/// inspector before either is called.
	/// </summary>
	public AudioSource m_bgMusic = null;


    /// <summary>
    /// Awake sets it with no check, so if two instances exist, the last one to wake replaces the
    /// first.
    /// </summary>
    public static FyberUIManger Instance = null;

    void Awake()
    {
        Instance = this;
    }

    void Start () {

        Debug.Log("dev enter");
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        // The listeners are set right after Heyzap starts, so any ad shown later reports its
        // result to SendEvent_AD.
        SetCallBack();
      
    }

    public void SetCanPlay()
    {
        m_bgMusic.enabled = true;
    }
    public void NotCanPlay()
    {
        m_bgMusic.enabled = false;
    }

    public void ShowMediationTestSuiteButtoncOnClick()
    {
        Heyzap.HeyzapAds.ShowMediationTestSuite();
    }
    public void InterstitialAdsOnclick()
    {
       
        // Playback goes through PPXSDKManager's video path, so its result comes back through
        // VideoCallBack rather than the Heyzap listeners.
        PPXSDKManager.Instance.ShowVideoAds();
    }
    void FetchHZIncentivizedAdAdsButtonOnclick()
    {
        Heyzap.HZIncentivizedAd.Fetch();
        print("获取激励广告方法以触发");
    }
    void FetchHZVideoAdAdAdsButtonOnclick()
    {
        Heyzap.HZVideoAd.Fetch();
        print("获取普通广告方法以触发");
    }
    void ShowVideoAdsButtonOnclick()
    {
        
        PPXSDKManager.Instance.ShowVideoAds();
    }
    /// <summary>
    /// 挂载页面跳转方法，随机播放广告
    /// </summary>
    public void RandomPlayAd()
    {
        // Range with int bounds leaves out the maximum, so m is 0 or 1. With 0, a Heyzap video ad
        // is fetched; with 1, an incentivized one. Both branches then play through
        // PPXSDKManager.ShowVideoAds.
        int m = UnityEngine.Random.Range(0, 2);
        if (m == 0)
        {
            FetchHZVideoAdAdAdsButtonOnclick();
            InterstitialAdsOnclick();
        }
        else
        {
            FetchHZIncentivizedAdAdsButtonOnclick();
            ShowVideoAdsButtonOnclick();
        }
    }


    public void BannerAdsButtonOnclick()
    {
        // Destroying first keeps a single banner on screen when this runs again, as it does on
        // each FyberBanner Start.
        BannerAdsDestoryButtonOnclick();
		Heyzap.HZBannerAd.ShowWithOptions(new Heyzap.HZBannerShowOptions { Position = Heyzap.HZBannerShowOptions.POSITION_BOTTOM });
		print("获取banner广告方法以触发");
    }

    void BannerAdsHideButtonOnclick()
    {
        Heyzap.HZBannerAd.Hide();
    }

    public void BannerAdsDestoryButtonOnclick()
    {
        Heyzap.HZBannerAd.Destroy();
    }

    public void BackButtonOnOnClick()
    {
        // If Heyzap reports that it handled the back press, the app keeps running; otherwise back
        // quits.
        if (Heyzap.HeyzapAds.OnBackPressed())
            return;
        Application.Quit();
    }

    void SetCallBack ()
    {

        // For normal video ads, hide counts as a finished view, and failed or fetch_failed count
        // as a failure; show and click only log. The checks are separate ifs, but one state string
        // matches only one of them.
        Heyzap.HZVideoAd.AdDisplayListener listener = delegate (string adState, string adTag)
		{
            print("普通广告监听事件以触发");
            if (adState.Equals("show"))
                print("播放广告");

            if (adState.Equals("hide"))
            {
                print("隐藏广告，准备触发结算页面");
               
                 SendCommonEvent.Instance.SendEvent_AD(ShowResult.Finished);
                print("结算页面方法以触发");               
            }

            if (adState.Equals("click"))
                print("点击广告");

            if (adState.Equals("failed"))
            {
                print("广告失败");
               
                SendCommonEvent.Instance.SendEvent_AD(ShowResult.Failed);
            }


            if (adState.Equals("fetch_failed"))
            {
                print("广告获取失败");
               
                SendCommonEvent.Instance.SendEvent_AD(ShowResult.Failed);
            }
            
            print("可跳过广告回调状态触发结束");
        };

		Heyzap.HZVideoAd.SetDisplayListener(listener);
        print("普通广告监听事件以添加");
        //获取激励广告回调
        Heyzap.HZIncentivizedAd.AdDisplayListener listener2 = delegate (string adState, string adTag)
		{
            // For incentivized ads, incentivized_result_complete sends Finished, while failed,
            // fetch_failed and incentivized_result_incomplete send Failed.
            print("激励广告监听事件以触发");
            if (adState.Equals("show"))
                print("播放广告");

            if (adState.Equals("hide"))
            {
                // The result states below report the outcome, so hiding sends nothing.
                print("隐藏广告，准备触发结算页面");

            }

            if (adState.Equals("click"))
                print("点击广告");

            if (adState.Equals("failed"))
            {
                print("广告失败");
               
                SendCommonEvent.Instance.SendEvent_AD(ShowResult.Failed);
            }

            if (adState.Equals("fetch_failed"))
            {
                print("广告获取失败");
                
                SendCommonEvent.Instance.SendEvent_AD(ShowResult.Failed);
            }
            
            if (adState.Equals("incentivized_result_complete"))
            {
                print("广告结束");
                SendCommonEvent.Instance.SendEvent_AD(ShowResult.Finished);
            }



            // An incomplete result earns no reward.
            if (adState.Equals("incentivized_result_incomplete"))
            {
                print("隐藏广告2，准备触发结算页面");
                SendCommonEvent.Instance.SendEvent_AD(ShowResult.Failed);
                print("结算页面方法以触发");
            }




            print("不可跳过广告回调状态触发结束");
        };
		
		Heyzap.HZIncentivizedAd.SetDisplayListener(listener2);
        print("激励广告监听事件以添加");
    }

}
