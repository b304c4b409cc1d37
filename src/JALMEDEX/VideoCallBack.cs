/*
 * Android proxy that receives rewarded-video events from the Java side. Progress events only log,
 * except that an event with isSuccess false asks PPXSDKManager for an interstitial ad. The end
 * event turns isSuccess into ShowResult.Finished or Failed on the shared ad event.
 */
using UnityEngine;
using UnityEngine.Advertisements;
namespace JALMEDEX
{
    public class VideoCallBack : AndroidJavaProxy
    {

        public VideoCallBack() : base("com.u3d.pathpursuit.unityAndroid.AdListener.VideoCallBack")
        {
        }


        /// <summary>
        ///     视频广告
        /// </summary>
        /// <param name="type">类型 -3请求广告失败 -2请求渲染失败 -1 广告展示失败 0请求请求 1请求广告 2 请求成功 3请求渲染 4 展示广告 5 用户关闭广告 6 用户成功播放一次</param>
        /// <param name="isSuccess">是否成功</param>
        public void DlgAdvEventIsSuccess(int type, bool isSuccess)
        {
            Debug.Log("ENTER callback ----------: " + type);
            // Only isSuccess is checked, whatever the type, so each failing progress event
            // requests another interstitial.
            if (!isSuccess)
            {
                 PPXSDKManager.Instance.ShowInsertAds();
            }
        }



        public void DlgAdvEventEnd(int type, bool isSuccess)
        {
            if (isSuccess)//有正常结算
             {
                SendCommonEvent.Instance.SendEvent_AD(ShowResult.Finished);
              }
             else//无结算
             {
                 SendCommonEvent.Instance.SendEvent_AD(ShowResult.Failed);
             }
        }
    }
}
