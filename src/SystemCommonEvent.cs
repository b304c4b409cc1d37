/*
 * A process-wide event hub. One static instance holds a UnityEvent per channel, and the small
 * subclasses below fix each channel's argument type. Publishers invoke a field and subscribers add
 * or remove listeners on it; for example, Panel_Level01 listens on GameUIEvent. Listeners stay
 * registered until they are removed, even across scene loads.
 */
using UnityEngine;
using UnityEngine.Events;
using System;

public class SystemCommonEvent
{
    /// <summary>
    /// Created when the class is first used and never reassigned, so each field is shared by every
    /// scene.
    /// </summary>
    public static SystemCommonEvent Instance = new SystemCommonEvent();

    /// <summary>
    /// 游戏日志
    /// </summary>
    public GameLog UEvent_GameLog = new GameLog();

    public GameFightEvent GameFightUnityEvent = new GameFightEvent();

    public GameEggLottery GameEggLotteryEvent = new GameEggLottery();

    public GameAD GameUnityADEvent = new GameAD();

    public GameUI GameUIEvent = new GameUI();

    public UpdateUILanguage UpdateUILanguageEvent = new UpdateUILanguage();
}

/// <summary>
/// 更新UI
/// </summary>
[Serializable]
public class UpdateUILanguage : UnityEvent<OpenCloseSettign>
{

}

/// <summary>
/// UI事件
/// </summary>
[Serializable]
public class GameUI : UnityEvent<UIParameterInfo>
{

}

/// <summary>
/// 日志系统
/// </summary>
[Serializable]
public class GameLog : UnityEvent<SystemCommonEventParameterInfo>
{

}


[Serializable]
public class GameFightEvent : UnityEvent<EventFightInfo>
{

}

/// <summary>
/// 蛋孵化
/// </summary>
[Serializable]
public class GameEggLottery : UnityEvent<int>
{

}

/// <summary>
/// 广告
/// </summary>
[Serializable]
public class GameAD : UnityEvent<UnityEngine.Advertisements.ShowResult>
{

}
