/*
 * Runs one round of a tap-the-boxes-in-order game. A press on an object tagged "Box" is checked
 * against NextId: a correct tap moves the controller forward and adds to a streak counter that can
 * fly a coin to the total, and a wrong tap, an expired timer or the confirm button ends the round.
 * After CastJiShi, a timer started with InvokeRepeating ticks once per second: DaoJiShiMode counts
 * the controller's GameLong down for the whole round, and ShowDaoJiShiText counts DaoJiShi down,
 * restarting on each correct tap. Both timers end in Cast, which marks the round over and, on its
 * first call only, schedules CastWinOrLost two seconds later. SetDefalutValue clears the round
 * flags and counters before a new round.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GameClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Assigned in Awake, so objects reading it in their Start find it set; a later Awake on
    /// another instance would overwrite it.
    /// </summary>
    public static GameClick Instence = null;

    [Tooltip("下一个需要点击的格子Id")]
    public int NextId;

    [Tooltip("当前点中的格子")]
    public GameSetBoxId m_GameSetBoxId;

    [Tooltip("开始游戏")]
    public GameObject StartObj;

    [Tooltip("是否点击了开始")]
    public bool IsStart;

    [Tooltip("倒计时")]
    public int DaoJiShi = 10;

    [Tooltip("倒计时文本")]
    public Text DaoJiShiText;

    [Tooltip("倒计时背景")]
    public GameObject DaoJiShiObj;

    [Tooltip("提示图标")]
    public GameObject HintObj;

    [Tooltip("提示动画")]
    public Animator HintAnimator;

    [Tooltip("时间间隔")]
    public int TimeInterval;

    /// <summary>
    /// Consecutive correct taps with a measured gap of at most one second; it drops back to zero on
    /// a slower tap and after reaching five.
    /// </summary>
    [Tooltip("间隔1S连续次数")]
    public int SuccessionCount;

    /// <summary>
    /// Time of the previous correct tap, held as DateTime ticks and replaced on every IntervalTime
    /// call.
    /// </summary>
    [Tooltip("上一次时间")]
    public TimeSpan LatTimeSpan;

    [Tooltip("游戏开始时间")]
    public TimeSpan StartGameTimeSpan;

    [Tooltip("结束")]
    public GameObject GameOverPage;

    [Tooltip("胜利页面")]
    public GameObject WinPage;

    [Tooltip("失败页面")]
    public GameObject LosePage;

    [Tooltip("5加一")]
    public GameObject Coin;

    [Tooltip("总货币")]
    public Transform MainCoin;

    [Tooltip("点错")]
    public Sprite ClickLose;

    [Tooltip("限时通关")]
    public GameObject LimitTimeObj;

    [Tooltip("当局是否结束")]
    public bool IsGameOver;

    [Tooltip("关卡文本")]
    public Text LevelText;

    [Tooltip("提示数量文本")]
    public Text TiShiText;

    [Tooltip("提示数量")]
    public int TiShiCount;

    [Tooltip("金币文本")]
    public Text CoinText;

    [Tooltip("当局可以提示次数")]
    public int HintCount;

    /// <summary>
    /// Counts Cast calls in a round so that the end sequence runs only on the first;
    /// SetDefalutValue resets it.
    /// </summary>
    public int OverCount;

    public GameContorller m_GameContorller;

    public bool IsLose;

    public int ZhiYinCount;

    public bool IsAddCoin;

    public GameObject ZhiYinBtnObj;

    public Animator m_ZhiYinAllAnimator;

    public List<GameObject> ZhiYinList = new List<GameObject>();

    private void Awake()
    {
        Instence = this;
    }


    private void Start()
    {
        // Read in Start rather than Awake, so it is fetched after the scene's objects have run
        // their Awake.
        m_GameContorller = GameContorller.Instence;
    }


    /// <summary>
    /// 显示倒计时
    /// </summary>
    public void ShowDaoJiShiText()
    {
        if (!IsGameOver)
        {
            if (!m_GameContorller.IsPause)
            {
                // Decrements before testing. From DownLong 7 the ticks hide the display at 6, show
                // "5" down to "0", and the next tick reaches -1 and loses, about eight seconds
                // after the last correct tap.
                DaoJiShi--;

                if (DaoJiShi <= 5 && DaoJiShi >= 0)
                {
                    if (VoiceContorller.Instence != null)
                    {
                        VoiceContorller.Instence.PlayDaoJiShi();
                        PlayHintAnimator();
                    }

                    DaoJiShiObj.SetActive(true);
                    DaoJiShiText.text = DaoJiShi.ToString();
                }
                else if (DaoJiShi > 5)
                {
                    DaoJiShiObj.SetActive(false);
                }
                else
                {
                    DaoJiShiObj.SetActive(false);
                    IsLose = true;
                    Cast();
                }
            }
        }
        else
        {
            // Once the round is over, Cast runs again only to cancel the timers; OverCount is then
            // above 1, so nothing is scheduled a second time.
            Cast();
        }
    }


    /// <summary>
    /// 设置关卡
    /// </summary>
    public void SetCurrentLevel(int level)
    {
        LevelText.text = level.ToString();
    }


    /// <summary>
    /// 提示动画
    /// </summary>
    public void PlayHintAnimator()
    {
        HintAnimator.Play("TiShi_1");
    }


    /// <summary>
    /// 取消判定
    /// </summary>
    public void Cast()
    {
        // Set first so that any later timer tick or tap is turned away, or routed back here.
        IsGameOver = true;
        CancelInvoke("DaoJiShiMode");
        CancelInvoke("ShowDaoJiShiText");
        OverCount++;
        // A wrong tap and a timer running out in the same round therefore schedule only one result
        // page.
        if (OverCount == 1)
        {
            PlayerDeath();
            // The two-second delay lets the death animation started by PlayerDeath play before the
            // pages cover it.
            Invoke("CastWinOrLost", 2f);
        }

    }


    /// <summary>
    /// 显示胜利或失败
    /// </summary>
    public void CastWinOrLost()
    {
        // Checked again because this runs two seconds after it was scheduled; if SetDefalutValue
        // cleared the flag in between, no page is shown.
        if (IsGameOver)
        {
            QuestionSet.Instence.QuestionBg.SetActive(false);
            CancelInvoke("DaoJiShiMode");
            LimitTimeObj.SetActive(false);
            Destroy(m_GameContorller.m_MainPlayer);
            DaoJiShiObj.SetActive(false);
            GameOverPage.SetActive(true);
            // Any ending without IsLose, such as ClickOk, counts as a win.
            if (IsLose)
            {
                PlayerAccountDB.AddPlayerDieCount(1);
                LosePage.SetActive(true);
                WinPage.SetActive(false);
                UI_GameOver.Insternce.Lose_JieSuan();
            }
            else
            {
                WinPage.SetActive(true);
                UI_GameOver.Insternce.Win_JieSuan();
                LosePage.SetActive(false);
            }
        }
    }


    /// <summary>
    /// 倒计时模式
    /// </summary>
    public void IsDownMode()
    {
        // Only the whole-round mode shows its starting GameLong here; in every other case the
        // display stays hidden until a timer shows it.
        if (m_GameContorller.IsDownMode)
        {
            DaoJiShiObj.SetActive(true);
            DaoJiShiText.text = m_GameContorller.GameLong.ToString();
        }
        else if (m_GameContorller.IsHaveDown)
        {
            DaoJiShiObj.SetActive(false);
        }
        else
        {
            DaoJiShiObj.SetActive(false);
        }
    }


    /// <summary>
    /// 倒计时模式
    /// </summary>
    public void DaoJiShiMode()
    {
        if (m_GameContorller.IsDownMode)
        {
            if (!IsGameOver)
            {
                // Decrements before testing, so GameLong 3 shows 2, 1 and 0, and the fourth tick
                // goes below zero, writes "0" and loses.
                m_GameContorller.GameLong--;
                if (m_GameContorller.GameLong >= 0)
                {
                    DaoJiShiObj.SetActive(true);
                    DaoJiShiText.text = m_GameContorller.GameLong.ToString();
                    // Every value from 10 down to 0 plays the tick sound and the hint animation.
                    if (m_GameContorller.GameLong <= 10 && VoiceContorller.Instence != null)
                    {
                        VoiceContorller.Instence.PlayDaoJiShi();
                        PlayHintAnimator();
                    }
                }
                else
                {
                    DaoJiShiText.text = "0";
                    IsLose = true;
                    Cast();
                }

            }
            else
            {
                Cast();
            }
        }
    }

    /// <summary>
    /// 提示按钮
    /// </summary>
    public void HintBtn()
    {
        if (VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayDiJi();
        }
        // Hints are refused once the round is over and while paused, which also blocks a second
        // hint while the first is still showing, since this sets IsPause.
        if (!IsGameOver && !m_GameContorller.IsPause && TiShiCount > 0)
        {
            TiShiCount--;
            PlayerAccountDB.DownHint(1);
            // Keeps the shown count from going below zero.
            if (TiShiCount <= 0)
            {
                TiShiCount = 0;
            }
            TiShiText.text = TiShiCount.ToString();
            HintCount++;
            m_GameContorller.IsPause = true;
            m_GameContorller.ShowHint_2(2);
            // The hint icon is hidden after the third hint of this round; HintCount is reset in
            // SetDefalutValue.
            if (HintCount >= 3)
            {
                HintObj.SetActive(false);
            }
        }
    }

    public void StartGameBtn()
    {
        if (VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayDiJi();
        }
        // Taps are handled by OnPointerDown only from this point on.
        IsStart = true;
        //当前游戏模式为平铺显示
        m_GameContorller.PathShowMode();
        StartObj.SetActive(false);

        // Hides guide entry 3, which SetZhiYinNext showed together with StartObj.
        ZhiYinList[3].SetActive(false);
    }

    /// <summary>
    /// 确认按钮
    /// </summary>
    public void ClickOk()
    {
        // Ends the round without setting IsLose and calls CastWinOrLost directly, so the win page
        // appears at once, without Cast's death animation or two-second delay.
        ZhiYinList[4].SetActive(false);
        IsGameOver = true;
        CancelInvoke("DaoJiShiMode");
        CancelInvoke("ShowDaoJiShiText");
        CastWinOrLost();
        PlayerAccountDB.AddFirstPlayerGame_1(1);
    }

    /// <summary>
    /// 点击指引按钮
    /// </summary>
    public void ClickZhiYin()
    {
        ZhiYinCount++;
        SetZhiYinNext(ZhiYinCount);
    }


    public void SetZhiYinNext(int index)
    {
        // The animator state name is built from the step, for example step 2 plays "zhiyin2".
        m_ZhiYinAllAnimator.Play("zhiyin" + index);
        // The loop stops before the last list entry, which is left as it is; of the other entries,
        // only the one at index is active.
        for(int i = 0; i < ZhiYinList.Count - 1; i++)
        {
            if(index == i)
            {
                ZhiYinList[i].SetActive(true);
            }
            else
            {
                ZhiYinList[i].SetActive(false);
            }

            // At guide step 3 the start button is shown and the controller's NotShowNeedPath is
            // called.
            if(index == 3)
            {
                StartObj.SetActive(true);
                GameContorller.Instence.NotShowNeedPath();
            }
        }
    }


    /// <summary>
    /// 持续时间
    /// </summary>
    /// <returns></returns>
    public int DurationTime()
    {
        // DateTime.Now ticks are wrapped in a TimeSpan so they can be subtracted from
        // StartGameTimeSpan, which CastJiShi sets; Duration makes the difference non-negative.
        TimeSpan _CurDate = new TimeSpan(DateTime.Now.Ticks);

        var sub = StartGameTimeSpan.Subtract(_CurDate).Duration();

        // Only hours, minutes and seconds are added, so whole days are dropped and fractions cut
        // off; for example, 2 min 5.7 s gives 125.
        int time = sub.Hours * 60 * 60 + sub.Minutes * 60 + sub.Seconds;
        
        // The result is kept within 1 to 9999 seconds.
        if (time <= 1)
        {
            time = 1;
        }
        else if (time >= 9999)
        {
            time = 9999;
        }

        return time;
    }


    /// <summary>
    /// 间隔时间
    /// </summary>
    /// <returns></returns>
    public int IntervalTime()
    {
        TimeSpan _CurDate = new TimeSpan(DateTime.Now.Ticks);

        var sub = LatTimeSpan.Subtract(_CurDate).Duration();

        // Whole seconds only, so taps 1.9 s apart give 1 and still count as quick in
        // CastSuccCount.
        int Intervaltime = sub.Hours * 60 * 60 + sub.Minutes * 60 + sub.Seconds;

        // Stores the current time so that the next call measures from this tap.
        LatTimeSpan = new TimeSpan(DateTime.Now.Ticks);

        return Intervaltime;
    }

    /// <summary>
    /// 检测连续1秒内点击数
    /// </summary>
    public void CastSuccCount(GameSetBoxId gameSetBoxId)
    {
        if (TimeInterval <= 1)
        {
            SuccessionCount++;
            // On the fifth quick tap in a row, the coin is placed on the tapped box; the coin is
            // credited in Update when it arrives, so the text set here still shows the old total.
            if (SuccessionCount == 5)
            {
                Coin.SetActive(true);
                Coin.transform.position = gameSetBoxId.transform.position;
                IsAddCoin = true;
                CoinText.text = PlayerAccountDB.CoinCount.ToString();
                SuccessionCount = 0;

            }
        }
        else
        {
            SuccessionCount = 0;
        }
    }


    public void PlayerDeath()
    {
        if (IsLose)
        {
            m_GameContorller.m_Player.Play_Death();
        }
    }

    /// <summary>
    /// 开启游戏倒计时
    /// </summary>
    public void CastJiShi()
    {
        // Start time for DurationTime. IsDownMode selects the whole-round timer, otherwise
        // IsHaveDown selects the per-tap timer, and with neither set no timer runs.
        StartGameTimeSpan = new TimeSpan(DateTime.Now.Ticks);
        if (m_GameContorller.IsDownMode)
        {
            // Cancelling first keeps a second repeating call from doubling the tick rate.
            CancelInvoke("DaoJiShiMode");
            InvokeRepeating("DaoJiShiMode", 1, 1);
        }
        else
        {
            if (m_GameContorller.IsHaveDown)
            {
                IsDaoJiShi();
            }
        }
    }

    /// <summary>
    /// 倒计时模式
    /// </summary>
    public void IsDaoJiShi()
    {
        if (m_GameContorller.IsHaveDown)
        {
            // Each call starts the per-tap countdown again from DownLong, and the restart puts the
            // next one-second tick one second after this call.
            DaoJiShi = m_GameContorller.DownLong;
            DaoJiShiObj.SetActive(false);
            CancelInvoke("ShowDaoJiShiText");
            InvokeRepeating("ShowDaoJiShiText", 1, 1);
        }
    }


    /// <summary>
    /// 设置游戏结束时的默认值
    /// </summary>
    public void SetDefalutValue()
    {
        IsGameOver = false;
        GameOverPage.SetActive(false);
        IsStart = false;
        IsLose = false;
        OverCount = 0;
        HintCount = 0;
        ZhiYinCount = 0;
        // Reloaded from the stored hint count, which HintBtn lowers through
        // PlayerAccountDB.DownHint, so hints used in earlier rounds stay used.
        TiShiCount = PlayerAccountDB.HintCount;
        TiShiText.text = TiShiCount.ToString();
        HintObj.SetActive(true);
        CoinText.text = PlayerAccountDB.CoinCount.ToString();
    }


    private void Update()
    {
        if (IsAddCoin)
        {
            // Moves the coin 8 units per second toward the total; within 0.1 units it adds one
            // coin, updates the text and hides the coin.
            Coin.transform.position = Vector3.MoveTowards(Coin.transform.position, MainCoin.position, 8f * Time.deltaTime);

            if (Vector3.Distance(Coin.transform.position, MainCoin.position) <= 0.1f)
            {
                if (VoiceContorller.Instence != null)
                {
                    VoiceContorller.Instence.PlayHuoBi();
                }

                PlayerAccountDB.AddCoin(1);
                CoinText.text = PlayerAccountDB.CoinCount.ToString();
                Coin.SetActive(false);
                IsAddCoin = false;
            }
        }
    }


    /// <summary>
    /// 按下
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        if(IsStart)
        {
            if (!IsGameOver)
            {
                if (!m_GameContorller.IsPause)
                {
                    // The tag is read from the object hit when the press began.
                    if (eventData.pointerPressRaycast.gameObject.tag == "Box")
                    {
                        m_GameSetBoxId = eventData.pointerPressRaycast.gameObject.GetComponent<GameSetBoxId>();

                        if (m_GameSetBoxId.Id == NextId)
                        {
                            // A correct tap moves the controller to this box, measures the gap
                            // since the previous correct tap, updates the streak, and restarts the
                            // per-tap countdown through IsDaoJiShi.
                            m_GameContorller.SetCurrentPst(NextId);
                            m_GameContorller.CastSpecial();
                            TimeInterval = IntervalTime();
                            CastSuccCount(m_GameSetBoxId);
                            IsDaoJiShi();
                        }
                        else
                        {
                            // A wrong box is shown with the ClickLose sprite, and the round ends
                            // as a loss.
                            m_GameContorller.SetClickLose(m_GameSetBoxId.Id, ClickLose);
                            IsLose = true;
                            Cast();
                            VoiceContorller.Instence.PlayDaCuoOrDianCuo();
                        }
                    }
                    else if (eventData.pointerPressRaycast.gameObject.tag == "Hint")
                    {
                        Debug.Log("tishi");
                    }
                }
                else
                {
                    Debug.Log("暂停");
                }
            }
            else
            {
                Debug.Log("结束");
            }
        }
        else
        {
            Debug.Log("未开始");
        }

        
    }


    /// <summary>
    /// 抬起
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerUp(PointerEventData eventData)
    {
        // Uses the object hit at press time, so pressing the hint and releasing anywhere else
        // still triggers HintBtn.
        if (eventData.pointerPressRaycast.gameObject.tag == "Hint")
        {
           HintBtn();
        }
    }
}
