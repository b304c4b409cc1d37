/*
 * Static store for player settings and progress, kept in PlayerPrefs. Each int property reads its
 * key on every get, with its own default, and copies the value into a private field. Each setter
 * writes both the field and the key, and the Sound and Music setters also broadcast a UI event.
 * Counters such as coins, hints and deaths add to that field, so the saved sum starts from the
 * last value read or written in this run. Bought roles are kept as one comma-separated string that
 * CurrentShopBuyRole parses and BuyShopRole rewrites. Theme and role details come from
 * LoadGameConfigDB.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerAccountDB
{
    private static int m_SettingSound = 0;
    /// <summary>
    /// Defaults to 1 when the key has never been written; the field only mirrors the last read.
    /// </summary>
    public static int SettingSound
    {
        get
        {
            m_SettingSound = PlayerPrefs.GetInt("SettingSound", 1);
            return m_SettingSound;
        }
    }
    /// <summary>
    /// Sends the Sound update event after saving, so listeners can refresh at once.
    /// </summary>
    public static void SetSettingSound(int v)
    {
        m_SettingSound = v;
        PlayerPrefs.SetInt("SettingSound", v);

        SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.Sound);
    }

    private static int m_SettingMusic = 0;
    /// <summary>
    /// Unlike sound, music defaults to 0 when the key is unset.
    /// </summary>
    public static int SettingMusic
    {
        get
        {
            m_SettingMusic = PlayerPrefs.GetInt("SettingMusic", 0);
            return m_SettingMusic;
        }
    }
    public static void SetSettingMusic(int v)
    {
        m_SettingMusic = v;
        PlayerPrefs.SetInt("SettingMusic", v);
        SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.Music);
    }
    private static int m_SettingLaunguage = 0;
    /// <summary>
    /// GameElementShow treats 0 as English and any other value as Chinese; an unset key reads as 0.
    /// </summary>
    public static int SettingLaunguage
    {
        get
        {
            m_SettingLaunguage = PlayerPrefs.GetInt("SettingLaunguage", 0);
            return m_SettingLaunguage;
        }
    }
    /// <summary>
    /// Sends no event, so a caller that needs the UI refreshed must send the language update
    /// itself, as LocalLanugeSet does.
    /// </summary>
    public static void SetSettingLaunguage(int v)
    {
        m_SettingLaunguage = v;
        PlayerPrefs.SetInt("SettingLaunguage", v);
    }

    private static int m_OpenApp = 0;
    /// <summary>
    /// Kept only in memory and never in PlayerPrefs, so it returns to 0 on each launch.
    /// </summary>
    public static int OpenApp
    {
        get
        {
            return m_OpenApp;
        }
    }
    public static void SetOpenApp(int v)
    {
        m_OpenApp = v;
    }

    private static int m_IosState = 0;
    /// <summary>
    /// Reads as 1 when the key has never been written.
    /// </summary>
    public static int IosState
    {
        get
        {
            m_IosState = PlayerPrefs.GetInt("IosState", 1);
            return m_IosState;
        }
    }
    public static void SetIosState(int v)
    {
        m_IosState = v;
        PlayerPrefs.SetInt("IosState", m_IosState);
    }

    private static int m_HaveAds = 0; // 0 没有广告 1 有广告
    public static int HaveAds
    {
        get
        {
            m_HaveAds = PlayerPrefs.GetInt("HaveAds", 0);
            return m_HaveAds;
        }

    }
    public static void SetHaveAds(int v)
    {
        m_HaveAds = v;
        PlayerPrefs.SetInt("HaveAds", m_HaveAds);
    }

    private static int m_CanShowAlert = 0; //是否显示coin引导
    public static int CanShowAlert
    {
        get
        {
            m_CanShowAlert = PlayerPrefs.GetInt("CanShowAlert", 0);
            return m_CanShowAlert;
        }

    }
    public static void SetCanShowAlert(int v)
    {
        m_CanShowAlert = v;
        PlayerPrefs.SetInt("CanShowAlert", v);
    }

    /// <summary>
    /// The default theme ID serves both as the field's start value and as the fallback when the key
    /// is unset.
    /// </summary>
    private static int m_CurrentTheme = AppConfig.DefaultGiftThemeID;
    public static int CurrentTheme
    {
        get
        {
            m_CurrentTheme = PlayerPrefs.GetInt("CurrentTheme", AppConfig.DefaultGiftThemeID);  
            return m_CurrentTheme;
        }

    }
    public static void SetCurrentTheme(int v)
    {
        m_CurrentTheme = v;
        PlayerPrefs.SetInt("CurrentTheme", v);
    }


    private static int m_CanShowElement = 0;
    public static int CanShowElement
    {
        get
        {
            m_CanShowElement = PlayerPrefs.GetInt("CanShowElement", 0);
            return m_CanShowElement;
        }

    }
    public static void SetCanShowElement(int v)
    {
        m_CanShowElement = v;
        PlayerPrefs.SetInt("CanShowElement", v);
    }

    private static int m_PlayerDieCount = 0;
    public static int PlayerDieCount
    {
        get
        {
            m_PlayerDieCount = PlayerPrefs.GetInt("PlayerDieCount", 0);
            return m_PlayerDieCount;
        }

    }
    /// <summary>
    /// Adds v to the field rather than to a fresh read of the key. The saved count is right only if
    /// the field already holds the stored value, for example after PlayerDieCount has been read in
    /// this run.
    /// </summary>
    public static void AddPlayerDieCount(int v)
    {
        m_PlayerDieCount += v;
        PlayerPrefs.SetInt("PlayerDieCount", m_PlayerDieCount);
    }



    private static int m_CurrentMaxLevel = 0;
    public static int CurrentMaxLevel
    {
        get
        {
            m_CurrentMaxLevel = PlayerPrefs.GetInt("CurrentMaxLevel", 0);
            return m_CurrentMaxLevel;
        }

    }
    public static void SetCurrentMaxLevel(int v)
    {
        m_CurrentMaxLevel = v;
        PlayerPrefs.SetInt("CurrentMaxLevel", v);
    }

    private static int m_CurrentLevel = 2;//当前进度默认数值为2
    /// <summary>
    /// Returns 1 when the key is unset; the field's initial value is never returned by this getter,
    /// since the read always replaces it.
    /// </summary>
    public static int CurrentLevel
    {
        get
        {
            m_CurrentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
            return m_CurrentLevel;
        }

    }
    public static void SetCurrentLevel(int v)
    {
        m_CurrentMaxLevel = v;
        PlayerPrefs.SetInt("CurrentLevel", v);
    }
     

    private static int m_FirstEnterGame = 0;
    /// <summary>
    /// Stays 0 until SetFirstEnterGame(1) runs, which LocalLanugeSet does on the first launch.
    /// </summary>
    public static int FirstEnterGame
    {
        get
        {
            m_FirstEnterGame = PlayerPrefs.GetInt("FirstEnterGame", 0);
            return m_FirstEnterGame;
        }

    }
    public static void SetFirstEnterGame(int v)
    {
        m_FirstEnterGame = v;
        PlayerPrefs.SetInt("FirstEnterGame", m_FirstEnterGame);
    }



    private static int m_FirstPlayerGame_1 = 0;
    /// <summary>
    /// Stored under the key FirstPlayerGame, without the _1 suffix.
    /// </summary>
    public static int FirstPlayerGame_1
    {
        get
        {
            m_FirstPlayerGame_1 = PlayerPrefs.GetInt("FirstPlayerGame", 0);
            return m_FirstPlayerGame_1;
        }

    }
    public static void AddFirstPlayerGame_1(int v)
    {
        m_FirstPlayerGame_1 += v;
        PlayerPrefs.SetInt("FirstPlayerGame", m_FirstPlayerGame_1);
    }


    private static int m_CoinCount = 0;
    public static int CoinCount
    {
        get
        {
            m_CoinCount = PlayerPrefs.GetInt("CoinCount", 0);
            return m_CoinCount;
        }

    }
    /// <summary>
    /// Like the other counters, this builds on the cached field, so read CoinCount first in a run
    /// to start from the saved total.
    /// </summary>
    public static void AddCoin(int v)
    {
        m_CoinCount += v;
        PlayerPrefs.SetInt("CoinCount", m_CoinCount);
    }

    /// <summary>
    /// Clamps at 0: holding 5, DownCoin(8) saves 0, not -3.
    /// </summary>
    public static void DownCoin(int v)
    {
        m_CoinCount -= v;
        if (m_CoinCount < 0)
        {
            m_CoinCount = 0;
        }
        PlayerPrefs.SetInt("CoinCount", m_CoinCount);
    }

    private static int m_HintCount = 3;
    /// <summary>
    /// A player with no saved value starts with 3 hints.
    /// </summary>
    public static int HintCount
    {
        get
        {
            m_HintCount = PlayerPrefs.GetInt("HintCount", 3);
            return m_HintCount;
        }

    }

    public static void AddHint(int v)
    {
        m_HintCount += v;
        PlayerPrefs.SetInt("HintCount", m_HintCount);
    }

    /// <summary>
    /// Clamps at 0 the same way DownCoin does.
    /// </summary>
    public static void DownHint(int v)
    {
        m_HintCount -= v;
        if (m_HintCount < 0)
        {
            m_HintCount = 0;
        }
        PlayerPrefs.SetInt("HintCount", m_HintCount);
    }


    public static ThemeInfo GetThemeInfo()
    {
        return LoadGameConfigDB.Instance.GetThemeInfo(CurrentTheme);
    }

    public static ThemeInfo GetThemeInfoByID(int id)
    {
        return LoadGameConfigDB.Instance.GetThemeInfo(id);
    }

    public static GameUIDataTable GetUIConfig()
    {
        return LoadGameConfigDB.Instance.m_GameUIDataTable;
    }
    public static Color GetButtonOnDownColor()
    {
        return LoadGameConfigDB.Instance.m_GameUIDataTable.ButtonOnDown;
    }
    public static Color GetShopLockMaskColor()
    {
        return LoadGameConfigDB.Instance.m_GameUIDataTable.ShopLockMaskColor;
    }

    /// <summary>
    /// Always starts with the default theme, then adds themes 1, 2 and 3 in that order when
    /// CurrentMaxLevel reaches each one's UnlockLevel. For example, max level 10 with unlock levels
    /// 5, 10 and 20 gives the default, 1 and 2.
    /// </summary>
    public static List<int> GetShopThemeUnlockList()
    {
        List<int> tmpList = new List<int>();
        tmpList.Add(AppConfig.DefaultGiftThemeID);
        ThemeInfo theme_1 = GetThemeInfoByID(1);
        ThemeInfo theme_2 = GetThemeInfoByID(2);
        ThemeInfo theme_3 = GetThemeInfoByID(3);
        if (CurrentMaxLevel >= theme_1.UnlockLevel)
        {
            tmpList.Add(1);
        }
        if (CurrentMaxLevel >= theme_2.UnlockLevel)
        {
            tmpList.Add(2);
        }
        if (CurrentMaxLevel >= theme_3.UnlockLevel)
        {
            tmpList.Add(3);
        }
        return tmpList;
    }

    /// <summary>
    /// 获取角色最低价格
    /// </summary>
    /// <returns></returns>
    public static int GetRoleLowestPrice()
    {
        int lowestPrice = 10000;
        List<ShopBuyRoleInfo> roles = GetRoleList_DidNotBuy();
        if (roles.Count > 0)
        {
            lowestPrice = roles[0].Price;
        }
        return lowestPrice;
    }

    /// <summary>
    /// 获取角色没买价格
    /// </summary>
    /// <returns></returns>
    private static List<ShopBuyRoleInfo> GetRoleList_DidNotBuy()
    {
        List<ShopBuyRoleInfo> notBuyList = new List<ShopBuyRoleInfo>();
        List<int> alreadyBuyList = GetShopRoleUnlockList();//已购列表
        List<ShopBuyRoleInfo> infoList = LoadGameConfigDB.Instance.GetShopRoleAll();//配置表的所有
        for (int i = 0; i < infoList.Count; i++)
        {
            ShopBuyRoleInfo info = infoList[i];
            if (alreadyBuyList.Contains(info.ID))
            {
                continue;
            }
            notBuyList.Add(info);
        }
        return notBuyList;
    }


    /// <summary>
    /// The getter already includes the default role, so the list is never empty. When it holds only
    /// that role, the default is saved as bought and also saved as the role in use, replacing any
    /// other saved CurrentUseRoleID.
    /// </summary>
    public static List<int> GetShopRoleUnlockList()
    {
        List<int> list = CurrentShopBuyRole;
        if (!list.Contains(AppConfig.DefaultGiftRoleID))
        {
            list.Add(AppConfig.DefaultGiftRoleID);
        }
        //默认角色
        int defaultID = AppConfig.DefaultGiftRoleID;

        if (list.Count == 1)
        {
            BuyShopRole(defaultID);
            SaveCurrentUseRoleID(defaultID);
        }
        return list;
    }

    public static List<int> CurrentShopBuyRole
    {
        get
        {
            List<int> tmpList = new List<int>();
            string roleIDStr = PlayerPrefs.GetString("CurrentShopBuyRole", AppConfig.DefaultGiftRoleID + ",");
            if (roleIDStr.Contains(","))
            {
                string[] idList = roleIDStr.Split(',');
                if (idList.Length > 0)
                {
                    for (int i = 0; i < idList.Length; i++)
                    {
                        string id = idList[i];
                        if (!string.IsNullOrEmpty(id))
                        {
                            int _id = 0;
                            int.TryParse(id, out _id);
                            if (!tmpList.Contains(_id))
                            {
                                tmpList.Add(_id);
                            }
                        }
                    }
                }
            }

            if (!tmpList.Contains(AppConfig.DefaultGiftRoleID))
            {
                tmpList.Add(AppConfig.DefaultGiftRoleID);
            }

            return tmpList;
        }
    }

    /// <summary>
    /// Rewrites the whole list with a comma after every ID, for example "2,5,", so even a single ID
    /// keeps the comma the getter needs to parse it. Buying an ID already owned just rewrites the
    /// same list.
    /// </summary>
    public static void BuyShopRole(int roleID)
    {
        List<int> currentBuyList = CurrentShopBuyRole;
        if (!currentBuyList.Contains(roleID))
        {
            currentBuyList.Add(roleID);
        }
        //生成字符串
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int i = 0; i < currentBuyList.Count; i++)
        {
            sb.Append(currentBuyList[i]);
            sb.Append(",");
        }
        PlayerPrefs.SetString("CurrentShopBuyRole", sb.ToString());
    }

    /// <summary>
    /// Parses the stored string afresh on each call.
    /// </summary>
    public static bool IsEverBought(int roleID)
    {
        bool isBought = false;
        if (CurrentShopBuyRole.Contains(roleID))
        {
            isBought = true;
        }
        return isBought;
    }

    /// <summary>
    /// Falls back to the default role ID when nothing has been saved.
    /// </summary>
    public static int CurrentUseRoleID
    {
        get
        {
            return PlayerPrefs.GetInt("CurrentUseRoleID", AppConfig.DefaultGiftRoleID);
        }
    }

    /// <summary>
    /// 保存当前使用角色ID
    /// </summary>
    /// <param name="id"></param>
    public static void SaveCurrentUseRoleID(int id)
    {
        PlayerPrefs.SetInt("CurrentUseRoleID", id);
    }

    /// <summary>
    /// 获取当前使用角色数据
    /// </summary>
    /// <returns></returns>
    public static ShopBuyRoleInfo GetCurrentUseRoleInfo()
    {
        ShopBuyRoleInfo info = new ShopBuyRoleInfo();
        if (LoadGameConfigDB.Instance != null)
        {
            info = LoadGameConfigDB.Instance.GetShopBuyRoleInfo(CurrentUseRoleID);
        }
        return info;
    }

    /// <summary>
    /// 获取角色数据
    /// </summary>
    /// <returns></returns>
    public static ShopBuyRoleInfo GetRoleInfo(int id)
    {
        ShopBuyRoleInfo info = new ShopBuyRoleInfo();
        if (LoadGameConfigDB.Instance != null)
        {
            info = LoadGameConfigDB.Instance.GetShopBuyRoleInfo(id);
        }
        return info;
    }





}
