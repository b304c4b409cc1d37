/*
 * ScriptableObject asset with one configuration entry per level. Each entry holds the map prefab,
 * player scale, path display mode, teleport, station and special cells, timing settings and path
 * strings.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 记录游戏的配置表
/// </summary>
public class GameLevelDataTable : ScriptableObject
{

    /// <summary>
    /// 游戏地图表
    /// </summary>
    public List<GameLevelDataTableInfo> LevelDataTable = new List<GameLevelDataTableInfo>();

}

/// <summary>
/// 游戏关卡配置
/// </summary>
[System.Serializable]
public class GameLevelDataTableInfo
{
    [Tooltip("关数Id")]
    public int GameLevel;
    [Tooltip("地图prefab")]
    public GameObject MapPrefab;

    [Tooltip("角色的大小")]
    public int PlayerScale;

    [Tooltip("路径显示方式")]
    public PathShowEnum pathShowEnum;

    [Tooltip("是否有传送")]
    public bool HaveTp;
    /// <summary>
    /// Each index pairs with the flag above it and keeps its value even when that flag is false.
    /// </summary>
    [Tooltip("第几个传送开始")]
    public int TpStartIndex;
    [Tooltip("第几个传送结束")]
    public int TpEndIndex;


    [Tooltip("是否有中转站")]
    public bool HaveStation;
    [Tooltip("第几个中转格子")]
    public int StationIndex;

    [Tooltip("是否有特殊格子")]
    public bool HaveSpecial;
    [Tooltip("第几个特殊格子")]
    public int SpecialIndex;

    [Tooltip("是否是限时通关模式")]
    public bool IsDownMode;
    /// <summary>
    /// GameLong goes with IsDownMode and DownLong goes with IsHaveDown; they are two independent
    /// settings.
    /// </summary>
    [Tooltip("限时游戏时长")]
    public int GameLong;
    [Tooltip("是否有倒计时")]
    public bool IsHaveDown;
    [Tooltip("倒计时时长")]
    public int DownLong;

    [Tooltip("路径列表")]
    public List<string> PathList = new List<string>();

    /// <summary>
    /// The field initializers still run, so every new entry starts with an empty PathList.
    /// </summary>
    public GameLevelDataTableInfo()
    {

    }


}
