/*
 * ScriptableObject asset of game texts, each keyed by GameTextGUID and holding English and Chinese
 * strings.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameTextDataTable : ScriptableObject
{
    /// <summary>
    /// 游戏文本表
    /// </summary>
    public List<GameTextDataTableInfo> TextDataTable = new List<GameTextDataTableInfo>();

}

/// <summary>
/// 游戏关卡文本信息
/// </summary>
[System.Serializable]
public class GameTextDataTableInfo
{

    [Tooltip("文本Id")]
    public int GameTextGUID;
    public string LaunguageEN = string.Empty;
    public string LaunguageCH = string.Empty;

    /// <summary>
    /// Index 0 holds English and index 1 holds Chinese, so a language index picks the string.
    /// </summary>
    [Tooltip("文本内容0=en 1=ch")]
    public List<string> GameTextLst = new List<string>();

}
