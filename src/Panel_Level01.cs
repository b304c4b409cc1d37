/*
 * Main menu controller. Start subscribes to the shared GameUIEvent, sets the language logo and
 * coin text, chooses the leaderboard button variant, and shows m_Pys on a first run. OnEvent_Click
 * dispatches on ButtonCMD: it loads scenes, instantiates the settings panel into m_UIGOList,
 * destroys that list when returning to the main page, and opens store pages for Google Play or
 * TapTap depending on isGooglePlay. The main-page effect is hidden while a sub-menu is open and
 * shown again when the sub-menu closes. OnDestroy removes the listener so the static hub drops
 * this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Panel_Level01 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake. Panel_GameSettings calls SetLogo through it after a language change.
    /// </summary>
    public static Panel_Level01 Instence = null;

    public Image m_Logo;

    public Sprite LogoEn;

    public Sprite LogoCh;

    public Text CoinText;

    public Transform m_UI_Setting;

    public Transform m_MainPageEffect;

    public GameObject OurGameObj;

    public GameObject m_PaiHangBnagHave;
    public GameObject m_PaiHangBnagNot;

	public GameObject m_Pys;

    void Awake()
    {
        Instence = this;
    }

    /// <summary>
    /// Holds the settings panels created by Button_2 so that Button_5 can destroy them all at once.
    /// </summary>
    private List<GameObject> m_UIGOList = new List<GameObject>();

    /// <summary>
    /// Defaults to true and is replaced in Start by GooglePlayTest's value when that singleton
    /// exists. It selects the leaderboard button variant and the store links.
    /// </summary>
    public bool isGooglePlay = true;

    void Start()
    {
        if (GooglePlayTest.Instence != null)
        {
            isGooglePlay = GooglePlayTest.Instence.isGooglePlay;
        }

        // The hub is a static object that outlives this scene, so this listener must be removed in
        // OnDestroy or it keeps calling into a destroyed panel.
        SystemCommonEvent.Instance.GameUIEvent.AddListener(OnEvent_Click);

        SetLogo();

        CoinText.text = PlayerAccountDB.CoinCount.ToString();

        SetHavePaiHangBang();

        // A missing FirstGame key reads as 0, which counts as a first run and shows m_Pys. This
        // script only reads the key.
        if (PlayerPrefs.GetInt("FirstGame", 0) == 0)
        {
            m_Pys.SetActive(true);
        }
    }

    private void SetHavePaiHangBang()
    {
        if (isGooglePlay)
        {
            m_PaiHangBnagHave.SetActive(true);
            m_PaiHangBnagNot.SetActive(false);
        }
        else
        {
            m_PaiHangBnagHave.SetActive(false);
            m_PaiHangBnagNot.SetActive(true);
        }
    }

    public void SetLogo()
    {
        // 0 selects LogoEn and any other value selects LogoCh, which matches the 0/1 toggle in
        // Panel_GameSettings.
        if (PlayerAccountDB.SettingLaunguage == 0)
        {
            if (m_Logo != null)
            {
                m_Logo.sprite = LogoEn;
            }
        }
        else
        {
            if (m_Logo != null)
            {
                m_Logo.sprite = LogoCh;
            }
        }
    }

    void OnDestroy()
    {
        SystemCommonEvent.Instance.GameUIEvent.RemoveListener(OnEvent_Click);
    }

    private void ShowMainPageEffect()
    {
        if (m_MainPageEffect != null)
        {
            m_MainPageEffect.gameObject.SetActive(true);
        }
    }

    private void HideMainPageEffect()
    {
        if (m_MainPageEffect != null)
        {
            m_MainPageEffect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// An if-chain over AppConfig button constants. A ButtonCMD that matches none of them is only
    /// logged.
    /// </summary>
    private void OnEvent_Click(UIParameterInfo arg0)
    {
        Debug.LogFormat("ButtonCMD={0} t:{1}",
            arg0.ButtonCMD, Time.time);

        if (arg0.ButtonCMD == AppConfig.Button_1_StartGame)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Level_SelectLevel");
        }
        else if (arg0.ButtonCMD == AppConfig.Button_2_GameSetting)
        {
            // Prefab comes from the UI config.
            GameUIDataTable data = PlayerAccountDB.GetUIConfig();

            // Each press creates a new panel. SetParent with false keeps the prefab's local layout
            // relative to m_UI_Setting.
            GameObject settingPanel = GameObject.Instantiate(data.UISetting_Prefab);

            settingPanel.transform.SetParent(m_UI_Setting, false);

            m_UIGOList.Add(settingPanel);

            HideMainPageEffect();
        }
        else if (arg0.ButtonCMD == AppConfig.Button_3_Shop)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Level_Shop");
        }
        else if (arg0.ButtonCMD == AppConfig.Button_4_OtherGame)
        {
            OurGameObj.SetActive(true);

            HideMainPageEffect();
        }
        else if (arg0.ButtonCMD == AppConfig.Button_5_GoMainPage)
        {
            //删除所有的一级菜单
            for (int i = 0; i < m_UIGOList.Count; i++)
            {
                // Unity's null check also catches panels that were already destroyed elsewhere, so
                // those are skipped.
                var Data = m_UIGOList[i];

                if (Data != null)
                {
                    Destroy(Data);
                }
            }

            // Cleared after destroying, so a later return press does not iterate stale references.
            m_UIGOList.Clear();

            ShowMainPageEffect();
        }

        else if (arg0.ButtonCMD == AppConfig.Button_7_OpenRank)
        {
            // Without a GooglePlayTest instance, this button does nothing.
            if (GooglePlayTest.Instence != null)
            {
                GooglePlayTest.Instence.ShowLeaderBoaed();
            }
        }
        else if (arg0.ButtonCMD == AppConfig.Button_8_CloseOurGame)
        {
            OurGameObj.SetActive(false);

            ShowMainPageEffect();
        }
        else if (arg0.ButtonCMD == AppConfig.Button_9_OpenTheEggs)
        {
            // Each cross-promotion button follows the same rule: the Google Play page when
            // isGooglePlay is true, otherwise the TapTap page.
            if (isGooglePlay)
            {
                //如果开启的是谷歌那么用谷的跳转
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.moreeggs");
            }
            else
            {
                //跳转到taptap商城
                Application.OpenURL("https://www.taptap.com/app/TAPTAP_APP_ID_EGGS");
            }
        }
        else if (arg0.ButtonCMD == AppConfig.Button_10_OpenSuShi)
        {
            if (isGooglePlay)
            {
                //如果开启的是谷歌那么用谷的跳转
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sushimaster");
            }
            else
            {
                //跳转到taptap商城
                Application.OpenURL("https://www.taptap.com/app/TAPTAP_APP_ID_SUSHI");
            }
        }
        else if (arg0.ButtonCMD == AppConfig.Button_11_OpenFish)
        {
            if (isGooglePlay)
            {
                //如果开启的是谷歌那么用谷的跳转
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.runningfish");
            }
            else
            {
                //跳转到taptap商城
                Application.OpenURL("https://www.taptap.com/app/TAPTAP_APP_ID_FISH");
            }
        }
        else if (arg0.ButtonCMD == AppConfig.Button_12_OpenCream)
        {
            if (isGooglePlay)
            {
                //如果开启的是谷歌那么用谷的跳转
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.colorcream");
            }
            else
            {
                //跳转到taptap商城
                Application.OpenURL("https://www.taptap.com/app/TAPTAP_APP_ID_CREAM");
            }
        }
    }
}
