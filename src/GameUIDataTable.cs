/*
 * ScriptableObject asset for UI setup. It holds the settings, shop and other-game panel prefabs,
 * the art for each theme, the button-press and lock-mask colors, and the roles sold in the shop.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 功能界面表
/// </summary>
public class GameUIDataTable : ScriptableObject
{
    [Tooltip("Setting")]
    public GameObject UISetting_Prefab;
    [Tooltip("Shop")]
    public GameObject UIShop_Prefab;
    [Tooltip("Other Game")]
    public GameObject UIOtherGame_Prefab;

    /// <summary>
    /// 游戏主题表
    /// </summary>
    public List<ThemeInfo> ThemeList = new List<ThemeInfo>();

    /// <summary>
    /// 按钮点击特效颜色
    /// </summary>
    public Color ButtonOnDown = Color.gray;

    /// <summary>
    /// 商店界面锁定遮罩颜色
    /// </summary>
    public Color ShopLockMaskColor = Color.gray;

    /// <summary>
    /// 商店界面购买角色列表
    /// </summary>
    public List<ShopBuyRoleInfo> ShopRoleList = new List<ShopBuyRoleInfo>();

}

/// <summary>
/// 游戏主题类
/// </summary>
[System.Serializable]
public class ThemeInfo
{
    [Tooltip("主题背景")]
    public Sprite BgImage;

    [Tooltip("主题背景遮罩")]
    public Sprite BgzhezhaoImage;

    [Tooltip("主题背景动画")]
    public GameObject AnimPrefab;

    [Tooltip("地图背景")]
    public Sprite MapBgImage;

    [Tooltip("格子图片")]
    public Sprite GeZiImage;

    [Tooltip("显示路径图片")]
    public Sprite ShowPathImage;

    [Tooltip("提示路径图片")]
    public Sprite TiShiImage;

    [Tooltip("特殊背景")]
    public Sprite SpecialBgImage;

    [Tooltip("路标图片")]
    public Sprite LuBiaoImage;

    [Tooltip("盖子图片")]
    public Sprite GaiziImage;

    [Tooltip("特效预制体")]
    public GameObject EffextPrefab;

    /// <summary>
    /// A new theme entry starts with ID 1 and UnlockLevel 1, so until it is edited it matches the
    /// first theme and is open from level 1.
    /// </summary>
    public int ID = 1;

    [Tooltip("主题名")]
    public string Name = "春天";

    [Tooltip("解锁的关卡")]
    public int UnlockLevel = 1;
}

/// <summary>
/// 商店界面开放的购买角色列表
/// </summary>
[System.Serializable]
public class ShopBuyRoleInfo
{

    /// <summary>
    /// A role sold in the shop, identified by ID. Price defaults to AppConfig.BuyRolePrice.
    /// </summary>
    [Tooltip("Role Prefab")]
    public GameObject RolePrefab;

    public int ID = 1;

    [Tooltip("价钱")]
    public int Price = AppConfig.BuyRolePrice;
}
