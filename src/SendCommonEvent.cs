/*
 * Shared entry point that raises SystemCommonEvent's UnityEvents. Each method passes or wraps its
 * argument and invokes one event, so every listener runs before the call returns.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class SendCommonEvent
{
    /// <summary>
    /// Created once when the class loads; it holds no state, so one shared instance is enough.
    /// </summary>
    public static SendCommonEvent Instance = new SendCommonEvent();

    public void SendEvent_GameLog(string log)
    {
        SystemCommonEvent.Instance.UEvent_GameLog.Invoke(new SystemCommonEventParameterInfo { GameLog = log });
    }

    public void Send_UpdateUILanguageEvent(OpenCloseSettign cmd)
    {
        SystemCommonEvent.Instance.UpdateUILanguageEvent.Invoke(cmd);
    }

    public void SendEvent_GameFight(EventFightInfo info)
    {
        SystemCommonEvent.Instance.GameFightUnityEvent.Invoke(info);
    }

    public void SendEvent_AD(ShowResult show)
    {
         SystemCommonEvent.Instance.GameUnityADEvent.Invoke(show);
    }


    public void Send_GameUIEvent(UIParameterInfo msg)
    {
        SystemCommonEvent.Instance.GameUIEvent.Invoke(msg);       
    }
}
