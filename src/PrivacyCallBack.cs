/*
 * Android proxy passed to the privacy dialog; when the user acknowledges the dialog, the Java side
 * calls iKnow, which only logs.
 */
using UnityEngine;
public class PrivacyCallBack : AndroidJavaProxy
{
    
    public PrivacyCallBack() : base("com.u3d.pathpursuit.unityAndroid.AdListener.PrivacyCallBack")
    {
        
    }
    

    /// <summary>
    /// 隐私声明
    /// </summary>
    public void iKnow()
    {
        Debug.Log("DEV---隐私声明我知道了回调 callback onSuccess----------: "  );
    
    }

}
