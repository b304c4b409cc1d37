/*
 * Loads four ScriptableObject-style config tables from Resources in Awake and publishes itself as
 * a static instance, so other scripts can query them. Each Get method scans one table from start
 * to end and returns the first entry whose ID matches. When nothing matches, it returns a freshly
 * constructed empty object rather than null. LoadLevel records the chosen level on GameClick
 * first, then passes the matching level rows to GameContorller. Awake must run before any lookup,
 * because every table field is null until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadGameConfigDB : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so callers in other scripts' Awake may see null depending on execution
    /// order.
    /// </summary>
    public static LoadGameConfigDB Instance = null;

    [Tooltip("程序自动加载，运行起来可以看到赋值")]
    public GameTextDataTable m_ChangeLanguage;

    //游戏关卡DB表
    public GameLevelDataTable m_GameLevelDataTable;

    //游戏UI
    public GameUIDataTable m_GameUIDataTable;

    //游戏背景和元素表
    public GameElementTable m_GameElementTable;

    void Awake()
    {
        Instance = this;

        m_ChangeLanguage = Resources.Load<GameTextDataTable>("GameTextDataTable");

        m_GameLevelDataTable = Resources.Load<GameLevelDataTable>("GameLevelDataTable");

        this.m_GameUIDataTable = Resources.Load<GameUIDataTable>("GameUIDataTable");

        // The element table's asset name is GameElementDataTable, which differs from its field's
        // type name. Resources.Load gives null when no asset of that name and type exists, and
        // only LoadLevel checks its table for null.
        m_GameElementTable = Resources.Load<GameElementTable>("GameElementDataTable");
    }

    // Use this for initialization
    void Start()
    {
        if (Instance != null)
        {
            Instance = this;
        }
    }

    public List<ShopBuyRoleInfo> GetShopRoleAll()
    {
        return m_GameUIDataTable.ShopRoleList;
    }

    /// <summary>
    /// Skips null rows and returns the first role with a matching ID. On a miss the caller gets a
    /// new default ShopBuyRoleInfo, so a null check cannot detect a missing ID.
    /// </summary>
    public ShopBuyRoleInfo GetShopBuyRoleInfo(int id)
    {
        ShopBuyRoleInfo Back = new ShopBuyRoleInfo();

        List<ShopBuyRoleInfo> roleList = m_GameUIDataTable.ShopRoleList;

        for (int i = 0; i < roleList.Count; i++)
        {
            ShopBuyRoleInfo role = roleList[i];

            if (role != null)
            {
                if (role.ID == id)
                {
                    return role;
                }
            }
        }


        return Back;
    }

    /// <summary>
    /// Same scan as the role lookup, over ThemeList. An unknown id yields a new default ThemeInfo,
    /// not null.
    /// </summary>
    public ThemeInfo GetThemeInfo(int id)
    {
        ThemeInfo Back = new ThemeInfo();

        for (int i = 0; i < m_GameUIDataTable.ThemeList.Count; i++)
        {
            ThemeInfo theme = m_GameUIDataTable.ThemeList[i];

            if (theme != null)
            {
                if (theme.ID == id)
                {
                    return theme;
                }
            }
        }


        return Back;
    }

    /// <summary>
    /// 读取语言
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GameTextDataTableInfo GetLanguageInfo(int id)
    {
        // Returns the first entry whose GameTextGUID equals id, or a new empty entry on a miss.
        // Unlike the shop and theme lookups, rows are not null-checked here.
        GameTextDataTableInfo Back = new GameTextDataTableInfo();

        for (int i = 0; i < m_ChangeLanguage.TextDataTable.Count; i++)
        {
            GameTextDataTableInfo text = m_ChangeLanguage.TextDataTable[i];

            if (text.GameTextGUID == id)
            {
                return text;
            }
        }

        return Back;
    }

    /// <summary>
    /// Matches on GameElementId and falls back to a new empty GameElementDataTableInfo when no row
    /// matches.
    /// </summary>
    public GameElementDataTableInfo GetGameElement(int id)
    {
        GameElementDataTableInfo Back = new GameElementDataTableInfo();

        for (int i = 0; i < m_GameElementTable.ElementDataTable.Count; i++)
        {
            GameElementDataTableInfo element = m_GameElementTable.ElementDataTable[i];

            if (element.GameElementId == id)
            {
                return element;
            }
        }

        return Back;
    }

    /// <summary>
    /// 加载关卡
    /// </summary>
    public void LoadLevel(int level)
    {
        // Runs before the table check, so the current level is set even when the table is null or
        // no row matches.
        GameClick.Instence.SetCurrentLevel(level);

        if (this.m_GameLevelDataTable != null)
        {
            List<GameLevelDataTableInfo> dataList = m_GameLevelDataTable.LevelDataTable;

            for (int i = 0; i < dataList.Count; i++)
            {
                // The loop does not break, so every row whose GameLevel equals level is passed to
                // SetPathId, in table order.
                if (dataList[i].GameLevel == level)
                {
                    //加载数据
                    GameContorller.Instence.SetPathId(dataList[i]);
                }
            }
        }
    }
}
