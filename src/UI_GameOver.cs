/*
 * Drives the end-of-level screen. Win_JieSuan and Lose_JieSuan each first call GameOver to load
 * the background, the max level and the current level, and to show the buy hints. Each then picks
 * English or Chinese panels and either updates time records or sets hint rewards. The ad buttons
 * store the pending reward in adEnum and show an interstitial. OnEvent_ShowAD_Click, subscribed to
 * GameUnityADEvent, grants the reward only on a Finished result. Coins then arrive one at a time
 * through InvokeRepeating on AddCoin until FreeCoin runs out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_GameOver : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the latest instance; UI_CoinAndSpecailMoveTo reads AllCoinTransform through
    /// it.
    /// </summary>
    public static UI_GameOver Insternce = null;

    public GameObject Win_En;
    public GameObject Win_Ch;
    public GameObject Lose_Ch;
    public GameObject Lose_En;

    [Tooltip("金币数量文本")]
    public Text AllCoinText;


    [Tooltip("通关时间文本")]
    public Text PassTimeText;


    [Tooltip("通关时间")]
    public int PassTime=0;

    [Tooltip("最佳时间文本")]
    public Text BestTimeText;

    [Tooltip("最佳时间")]
    public int BestTime = 3;


    [Tooltip("看广告加金币数量文本")]
    public Text WinFreeCoinText;

    [Tooltip("看广告加金币数量文本")]
    public Text LoseFreeCoinText;

    [Tooltip("看广告加金币数量")]
    public int FreeCoin = 3;

    [Tooltip("可以买角色")]
    public GameObject WinCanBug;

    [Tooltip("解锁新主题")]
    public GameObject WinNewSkin;

    [Tooltip("失败可以买角色")]
    public GameObject LoseCanBuy;

    [Tooltip("胜利看广告加金币")]
    public GameObject WinAdCoin;

    [Tooltip("失败看广告加金币")]
    public GameObject LoseAdCoin;

    [Tooltip("失败看广告加提示")]
    public GameObject LoseAdHint;

    [Tooltip("加金币效果")]
    public GameObject AdAddCoinEffect;

    //是否解锁新功能
    public bool IsHaveNewSkin;

    public bool IsHaveBuy;//是否可以买皮肤

    [Tooltip("看广告加提示数量")]
    public int FreeTiShi;//提示数量

    [Tooltip("看广告加提示数量")]
    public Text LoseFreeTiShiText;

    [Tooltip("结束页面背景文本")]
    public Image GameOverBg;

     

    //通关记录
    [Tooltip("当前关卡")]
    public int CurrentLevel;

    [Tooltip("上把关卡")]
    public int LastLevel;

    /// <summary>
    /// Counts repeated losses on one level; Lose_JieSuan resets it to 0 when the level changes.
    /// </summary>
    [Tooltip("新的关卡失败的次数")]
    public int EquelLoseCount;

    private GameContorller gameContorller;

    public GameObject AddCoinPrefab;

    public int FinishMaxLevel = 10;

    //获取对应关卡的最佳时间
    public Dictionary<int, int> LevelBestTimeDic;
    public Dictionary<int, int> LevelCurrentTimeDic;
    //通关关卡对应的样式
    public Dictionary<int, int> LevelToTheme = new Dictionary<int, int>();
    /// <summary>
    /// Pending ad reward; set by GetCoinBtn or GetWarnBtn before the ad and reset to None after any
    /// ad result.
    /// </summary>
    private AdEnum adEnum;
    public bool IsAddCoint = false;


    public Transform AllCoinTransform;

    public Text LogText;

    void Awake()
    {
        Insternce = this;
        
        // Awake replaces the initializer's dictionary, so only levels 15, 25 and 30 unlock a
        // theme.
        LevelToTheme = new Dictionary<int, int>();
        LevelToTheme.Add(15, 1);
        LevelToTheme.Add(25, 2);
        LevelToTheme.Add(30, 3);


    }
    void Start()
    {

        gameContorller = GameContorller.Instence;

        // The listener is added here and removed in OnDestroy, so the event never calls a
        // destroyed panel.
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
    }

    private void OnDestroy()
    {
        SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnEvent_ShowAD_Click);
    }


    private void ShowMsg(string txt)
    {
    }

    /// <summary>
    /// A skipped or failed ad grants nothing but still refreshes the coin text and clears adEnum. A
    /// later result therefore grants nothing until a button sets adEnum again.
    /// </summary>
    private void OnEvent_ShowAD_Click(UnityEngine.Advertisements.ShowResult arg0)
    {
        print(arg0);
        if (arg0 == UnityEngine.Advertisements.ShowResult.Finished)
        {
           
            if (adEnum == AdEnum.AddCoin)
            {
                AddCoinAdSucc();
                // The position is in this panel's local space; see CreatAward.
                CreatAward(new Vector3(-111, 68));
            }
            else if (adEnum == AdEnum.AddHint)
            {
                AddHintAdSucc();
            }
        }
        AllCoinText.text = PlayerAccountDB.CoinCount.ToString();
        adEnum = AdEnum.None;
    }
    #region 胜利结算
    //游戏结束调用
    public void GameOver()
    {
        // Needs StartSetTheme.Instence and gameContorller, so it must not run before Start.
        GameOverBg.sprite = StartSetTheme.Instence.BgImage;
        FinishMaxLevel = PlayerAccountDB.CurrentMaxLevel;
        CurrentLevel = gameContorller.CurrentLevel;
        // Buy hints are decided before the win or lose branch runs, and SetNewSkin may turn
        // WinCanBug on afterwards.
        CastCoin();
    }

    public void Win_JieSuan()
    {
        GameOver();
        
        if (PlayerAccountDB.SettingLaunguage==0)
        {
            Win_En.SetActive(true);
            Win_Ch.SetActive(false);
        }
        else
        {
            Win_En.SetActive(false);
            Win_Ch.SetActive(true);
        }
        if (VoiceContorller.Instence != null) 
        {
            VoiceContorller.Instence.PlayWin();
        }
        WinAdCoin.SetActive(true);
        LevelBestTimeDic = PlayerLevelTimeDB.Instance.GetDict();
        // The best-time dictionary must hold an entry for CurrentLevel; the Dictionary indexer
        // throws KeyNotFoundException otherwise.
        BestTime = LevelBestTimeDic[CurrentLevel];

        PassTime = gameContorller.GameTime;
        
        LevelCurrentTimeDic = PlayerLevelCurrentTimeDB.Instance.GetDict();
        // The latest time is always stored, even when it is slower than the best.
        LevelCurrentTimeDic[CurrentLevel] = PassTime;
        //存储当前时间
        PlayerLevelCurrentTimeDB.Instance.SaveTime(LevelCurrentTimeDic);
        //比较最佳时间
        if (BestTime>PassTime)
        {
            BestTime = PassTime;
            LevelBestTimeDic[CurrentLevel] = BestTime;
            PlayerLevelTimeDB.Instance.SaveTime(LevelBestTimeDic);
        }

        BestTimeText.text = BestTime + "s";
        PassTimeText.text = PassTime + "s";
        AllCoinText.text = PlayerAccountDB.CoinCount.ToString();
        
        // Because a win also records the level, a loss right after it on the same level (after
        // ReStartBtn) counts as a repeat.
        LastLevel=CurrentLevel;

        SetNewSkin();
    }

  

    void Update()
    {
        if (Input.GetKey(KeyCode.Space))
        {
            PlayerLevelCurrentTimeDB.Instance.ClearAll();
            PlayerLevelTimeDB.Instance.ClearAll();
            PlayerAccountDB.SetCurrentMaxLevel(14);
            PlayerAccountDB.DownCoin(10000);
        }
    }

    #endregion

    #region 失败结算
    public void Lose_JieSuan()
    {
        GameOver();

        if (PlayerAccountDB.SettingLaunguage == 0)
        {
            Lose_En.SetActive(true);
            Lose_Ch.SetActive(false);
        }
        else
        {
            Lose_En.SetActive(false);
            Lose_Ch.SetActive(true);
        }
        if (VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayLose();
        }
        LoseAdCoin.SetActive(true);
        LoseAdHint.SetActive(true);
        AllCoinText.text = PlayerAccountDB.CoinCount.ToString();
        FreeCoin = 5;

        // Example: after winning level 6, a first loss on 7 gives 1 hint with a count of 0, a
        // second gives 1 with a count of 1, and a third gives 2.
        if (LastLevel==CurrentLevel)
        {
            EquelLoseCount++;
            if(EquelLoseCount>=2)
            {
                FreeTiShi = 2;
            }
            else
            {
                FreeTiShi = 1;
            }
            
            
        }
        else
        {
            EquelLoseCount = 0;
            FreeTiShi = 1;
        }
        LastLevel = CurrentLevel;
        AllCoinText.text = PlayerAccountDB.CoinCount.ToString();
        LoseFreeTiShiText.text = "+"+ FreeTiShi.ToString();
        LoseFreeCoinText.text = "+" + FreeCoin.ToString();
        // A loss passes 1 to SetCanShowElement, while a first clear passes 0 in SetNewSkin.
        PlayerAccountDB.SetCanShowElement(1);
    }
    #endregion


    #region 开启新功能
    public void SetNewSkin()
    {
        // FinishMaxLevel was loaded in GameOver, so the order matters. With a max of 14, clearing
        // 15 gives 20 coins, saves 15 as the max and shows the new-skin panel because 15 is a key;
        // replaying level 10 gives 5 coins.
        if (CurrentLevel > FinishMaxLevel)
        {
            if (GooglePlayTest.Instence!=null)
            {
                GooglePlayTest.Instence.SetBestScore(CurrentLevel);
            }
            PlayerAccountDB.SetCanShowElement(0);
            FreeCoin =20;
            // Equals CurrentLevel, which GameOver copied from gameContorller.
            FinishMaxLevel = gameContorller.CurrentLevel;
            PlayerAccountDB.SetCurrentMaxLevel(FinishMaxLevel);
            if (LevelToTheme.ContainsKey(FinishMaxLevel))
            {
                IsHaveNewSkin = true;
                WinNewSkin.SetActive(true);
                // WinCanBug is turned on here whatever the coin count, overriding CastCoin's
                // choice.
                WinCanBug.SetActive(true);
            }
            else
            {
                IsHaveNewSkin = false;
                WinNewSkin.SetActive(false);
            }
        }
        else
        {
            FreeCoin = 5;
            IsHaveNewSkin = false;
            WinNewSkin.SetActive(false);
        }
        WinFreeCoinText.text="+"+ FreeCoin.ToString();
    }

    #endregion


    /// <summary>
    /// 判断是否可以购买
    /// </summary>
    public void CastCoin()
    {
        // When the player can afford a role, only the panel matching the result is turned on and
        // the other is left as it is. When they cannot, both are hidden.
        if (PlayerAccountDB.CoinCount >= PlayerAccountDB.GetRoleLowestPrice())
        {
            if(GameClick.Instence.IsLose)
            {
                LoseCanBuy.SetActive(true);
            }
            else
            {
                WinCanBug.SetActive(true);
            }
            
        }
        else
        {
            LoseCanBuy.SetActive(false);
            WinCanBug.SetActive(false);
        }
    }

    #region 分享功能

    public string ShareDirc;
    public string Title;

    public void ClickShare()
    {
        // Here a language value of 1 selects Chinese text, matching Win_JieSuan, where 0 shows the
        // English panels.
        if (PlayerAccountDB.SettingLaunguage==1)
        {
            ShareDirc = "我在《路径追踪》游戏中只用了" + BestTime + "s 就通过了第" + CurrentLevel + "关，小伙伴们快来挑战我吧";
            Title = "路径追踪";
        }
        else
        {
            ShareDirc = "I only passed the Level " + CurrentLevel + " in just "+ BestTime + "s in the game, welcome friends to challenge me!";
            Title = "PathPursuit";
        }
        
        Debug.Log("分享最好时间");
    
    }

    #endregion





    #region 按钮点击

    /// <summary>
    /// 下一关
    /// </summary>
    public void OneMoreBtn()
    {
        Debug.Log("下一关");
        if (VoiceContorller.Instence != null) 
        {
            VoiceContorller.Instence.PlayDiJi();
        }
        // The level stops at 40, so pressing the button on level 40 reloads it.
        if(gameContorller.CurrentLevel< 40)
        {
            gameContorller.CurrentLevel++;
        }
        gameContorller.LoadLevelDB();
    }
    /// <summary>
    /// 去商店
    /// </summary>
    public void GoShopBtn()
    {
        if (VoiceContorller.Instence != null) 
        {
            VoiceContorller.Instence.PlayDiJi();
        }
        Debug.Log("去商店");
        SceneManager.LoadScene("Level_Shop");
    }
    /// <summary>
    /// 返回首页
    /// </summary>
    public void ReturnPageBtn()
    {
        if (VoiceContorller.Instence != null) 
        {
            VoiceContorller.Instence.PlayDiJi();
        }
        Debug.Log("返回首页");
        SceneManager.LoadScene("Level_01");
    }
    /// <summary>
    /// 去关卡
    /// </summary>
    public void GoCardBtn()
    {
        if (VoiceContorller.Instence != null) 
        {
            VoiceContorller.Instence.PlayDiJi();
        }
        Debug.Log("去关卡");
        SceneManager.LoadScene("Level_SelectLevel");
    }

    /// <summary>
    /// 重来
    /// </summary>
    public void ReStartBtn()
    {
        if (VoiceContorller.Instence != null) 
        {
            VoiceContorller.Instence.PlayDiJi();
        }
        Debug.Log("重来");
        // The level number is unchanged, so the same level reloads before FirstPlayerGame starts
        // it.
        gameContorller.LoadLevelDB();
        gameContorller.FirstPlayerGame();
    }
    /// <summary>
    /// 获取提示
    /// </summary>
    public void GetWarnBtn()
    {

        string msg = "GetCoinBtn start";
        if (VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayDiJi();
        }

        // Without FyberUIManger no ad is shown and adEnum keeps its old value.
        if (FyberUIManger.Instance!=null)
        {
            // adEnum must be set before the ad starts so the result handler knows which reward to
            // grant.
            adEnum = AdEnum.AddHint;
            print("广告播放");
            FyberUIManger.Instance.InterstitialAdsOnclick();
            msg = "play ad ok war.";
        }
        else
        {
            msg = "war UI_UnityAds.Instance == null";
        }
        ShowMsg(msg);
    }
    private void ShowAdContine()
    {
        string msg = "ShowAdContine";
        ShowMsg(msg);

    }
    private void ShowAdFailed()
    {
        string msg = "ShowAdFailed";
        ShowMsg(msg);
    }
    private void ShowAdSkipped()
    {
        string msg = "ShowAdSkipped";
        ShowMsg(msg);
    }
    private void ShowAdFinish()
    {
        string msg = "ShowAdFinish";
        ShowMsg(msg);
    }

    /// <summary>
    /// 获取金币
    /// </summary>
    public void GetCoinBtn()
    {
        string msg = "GetCoinBtn start";
        if (VoiceContorller.Instence != null) 
        {
            VoiceContorller.Instence.PlayDiJi();
        }
        Debug.Log("看广告获得金币");

        if (FyberUIManger.Instance != null)
        {
            adEnum = AdEnum.AddCoin;
            print("广告播放");
            FyberUIManger.Instance.InterstitialAdsOnclick();
            msg = "play ad ok.";
        }
        else
        {
            msg = "UI_UnityAds.Instance == null";
        }
        string str = string.Format("{0} msg:{1}", Time.time, msg);
        ShowMsg(str);
    }


    /// <summary>
    /// Spawns a coin effect as a child of this panel at local position pst and destroys it after 5
    /// seconds.
    /// </summary>
    public void CreatAward(Vector3 pst)
    {
        GameObject obj = GameObject.Instantiate(AddCoinPrefab,transform.position, Quaternion.identity);
        obj.transform.SetParent(transform);
        // SetParent keeps the world transform by default, which can change the local scale, so the
        // scale is reset to 1.
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition =pst;
        Destroy(obj, 5f);
    }

   
    /// <summary>
    /// Runs every 0.05 s after a 1 s delay and adds one coin per call. With FreeCoin at 20, 20
    /// coins arrive over about a second. The next call then refreshes the buy hints and stops the
    /// repeat.
    /// </summary>
    public void AddCoin()
    {

        if(FreeCoin>0)
        {
            PlayerAccountDB.AddCoin(1);
            AllCoinText.text = PlayerAccountDB.CoinCount.ToString();
            FreeCoin -= 1;
            VoiceContorller.Instence.PlayHuoBi();
        }
        else
        {
            CastCoin();
            CancelInvoke("AddCoin");
        }

    }



    public void AddCoinAdSucc()
    {
        // Both coin-ad buttons are hidden before the coin drip starts.
        WinAdCoin.SetActive(false);
        LoseAdCoin.SetActive(false);
        IsAddCoint = true;
        InvokeRepeating("AddCoin", 1f, 0.05f);

    }

    public void AddHintAdSucc()
    {
        // Adds the FreeTiShi hints that Lose_JieSuan set: 1 or 2, depending on repeated losses.
        PlayerAccountDB.AddHint(FreeTiShi);
        LoseAdHint.SetActive(false);
    }
    #endregion
}
