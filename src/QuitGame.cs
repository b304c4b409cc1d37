/*
 * Sends the Android back key (Escape) to a Java bridge object. Each frame Update builds a new
 * bridge, and a key press calls its ExtGame method with a new ExtGameCallBack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuitGame : MonoBehaviour
{
    public bool exitMessage = false;
    AndroidJavaObject m_java_vivo;
    void Update()
    {
        m_java_vivo = new AndroidJavaObject("com.example.vivo.UnityAndroid");
        // GetKeyDown is true only on the frame the key goes down, so holding the back key calls
        // ExtGame once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExtGame();
        }
    }
    void Exit()
    {
        Debug.Log("ppxsdk-----exit");
        m_java_vivo.Call("Exit");
    }
    IEnumerable ResetQuitMessage()
    {
        yield return new WaitForSeconds(1f);

        if (exitMessage)
        {
            exitMessage = true;
        }
    }

    public void ExtGame()
    {
        Debug.Log("LZ-------->退出");
        ExtGameCallBack extGameCallBack = new ExtGameCallBack();
        m_java_vivo.Call("ExtGame", extGameCallBack);
    }


}
