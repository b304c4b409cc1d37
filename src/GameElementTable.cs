/*
 * ScriptableObject asset that holds the list of hint items. Each entry has Chinese and English
 * names, descriptions and sprites, plus an ID and the level where the item first shows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏提示道具表
/// </summary>
public class GameElementTable : ScriptableObject
{
    /// <summary>
    /// 游戏道具表
    /// </summary>
    public List<GameElementDataTableInfo> ElementDataTable = new List<GameElementDataTableInfo>();

}

/// <summary>
/// 游戏提示道具信息
/// </summary>
[System.Serializable]
public class GameElementDataTableInfo
{

    [Tooltip("道具名称中文")]
    public string ElementNameCh;

    [Tooltip("道具名称英文")]
    public string ElementNameEn;

    [Tooltip("道及描述中文")]
    public string DirctionCh;

    [Tooltip("道具描述英文")]
    public string DirctionEn;

    [Tooltip("道具图片英文")]
    public Sprite ElementSpriteCh;

    [Tooltip("道具图片英文")]
    public Sprite ElementSpriteEn;

    /// <summary>
    /// Every new entry starts with ID 1, so IDs have to be set by hand to tell entries apart;
    /// nothing here enforces uniqueness.
    /// </summary>
    [Tooltip("Id")]
    public int GameElementId = 1;

    /// <summary>
    /// 道具解锁关卡
    /// </summary>
    [Tooltip("道具提示关卡")]
    public int FirstShowLevel = 2;
}
