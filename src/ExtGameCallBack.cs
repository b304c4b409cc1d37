/*
 * Takes an exit call from Android Java code through an AndroidJavaProxy. ExtGame logs, has the
 * Java UnityAndroid object run its Exit, and then quits the application.
 */
using UnityEngine;
public class ExtGameCallBack : AndroidJavaProxy
{
    private AndroidJavaObject m_java_vivo;
    public ExtGameCallBack() : base("com.u3d.pathpursuit.unityAndroid.AdListener.ExtGameCallBack")
    {
        
    }


    /// <summary>
    /// 退出游戏
    /// </summary>
    public void ExtGame()
    {
        Debug.Log("dev----退出  onSuccess----------: "  );
        Exit();
        Application.Quit();
    }

    private void Exit()
        {
            // Each Exit call builds a new Java object and stores it in the field, replacing any
            // earlier one.
            m_java_vivo = new AndroidJavaObject("com.example.vivo.UnityAndroid");
            Debug.Log("ppxsdk-----exit");
            m_java_vivo.Call("Exit");
        }

}
