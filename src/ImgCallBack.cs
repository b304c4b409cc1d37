using UnityEngine;
/// <summary>
/// Receives full-screen, banner and insert ad events from Android.
/// </summary>
public class ImgCallBack : AndroidJavaProxy
{

    public ImgCallBack() : base("com.u3d.pathpursuit.unityAndroid.AdListener.ImgCallBack")
    {
    }

    /// <summary>
    /// 全屏事件
    /// </summary>
    /// <param name="type">类型 -4 取消 -3请求广告失败  -2请求渲染失败 -1 广告展示失败 0请求请求 1请求广告 2 请求成功 3请求渲染 4 展示广告 5 用户关闭广告 6 用户成功播放一次</param>
    /// <param name="isSuccess">是否成功</param>
    public void FullAdvEventIsSuccess(int type, bool isSuccess)
    {
        Debug.Log("全屏回调 callback onSuccess----------: " + type);
        // The banner is asked for once, when the full-screen ad has closed or failed.
        if (type == 5 || type < 0)
        {
            JALMEDEX.PPXSDKManager.Instance.ShowBannerAds();
        }
    }

    /// <summary>
    /// banner事件
    /// </summary>
    /// <param name="type">类型 -4 取消 -3请求广告失败  -2请求渲染失败 -1 广告展示失败 0请求请求 1请求广告 2 请求成功 3请求渲染 4 展示广告 5 用户关闭广告 6 用户成功播放一次</param>
    /// <param name="isSuccess">是否成功</param>
    public void BannerAdvEventIsSuccess(int type, bool isSuccess)
    {
        Debug.Log("横幅回调 callback onSuccess---------: " + type+isSuccess);
    }

    /// <summary>
    /// cp事件
    /// </summary>
    /// <param name="type">类型 -3请求广告失败  -2请求渲染失败 -1 广告展示失败 0请求请求 1请求广告 2 请求成功 3请求渲染 4 展示广告 5 用户关闭广告 6 用户成功播放一次</param>
    /// <param name="isSuccess">是否成功</param>
    public void CpAdvEventIsSuccess(int type, bool isSuccess)
    {
        Debug.Log("插屏回调 callback onSuccess---------: " + type + isSuccess);
    }
}
