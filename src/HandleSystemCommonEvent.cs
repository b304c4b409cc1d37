/*
 * Scene-level handler that applies the music and sound settings to two AudioSources and reacts to
 * UI button commands and setting-change events. Start subscribes to GameUIEvent and
 * UpdateUILanguageEvent, applies both settings once and loads the shop role unlock list. OnDestroy
 * unsubscribes, so the shared SystemCommonEvent keeps no link to a destroyed handler. Update adds
 * keys for switching theme, adding coins and wiping saved preferences.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HandleSystemCommonEvent : MonoBehaviour
{
    public AudioSource AudioSourceMusic;
    public AudioSource AudioSourceSound;

    void Start()
    {
        // Registers two listeners, which OnDestroy removes.
        SystemCommonEvent.Instance.GameUIEvent.AddListener(OnEvent_Click);
        SystemCommonEvent.Instance.UpdateUILanguageEvent.AddListener(OnLanguageEvent_Click);

        Open_AudioSourceMusic();
        Open_AudioSourceSound();

        PlayerAccountDB.GetShopRoleUnlockList();
    }

    private void OnDestroy()
    {
        SystemCommonEvent.Instance.GameUIEvent.RemoveListener(OnEvent_Click);     
        SystemCommonEvent.Instance.UpdateUILanguageEvent.RemoveListener(OnLanguageEvent_Click);
    }


    #region UI界面触发事件
    /// <summary>
    /// Compares ButtonCMD against the AppConfig button IDs. Only Button_5_GoMainPage and
    /// Button_101_OpenADforShop take an action; any other ID passes through with no effect.
    /// </summary>
    private void OnEvent_Click(UIParameterInfo arg0)
    {
        ////**************************主界面按钮点击事件
        //开始游戏按钮
        if(arg0.ButtonCMD == AppConfig.Button_1_StartGame)
        { 
        }
        //游戏设置按钮
        else if (arg0.ButtonCMD == AppConfig.Button_2_GameSetting)
        {
        }
        //商店按钮
        else if (arg0.ButtonCMD == AppConfig.Button_3_Shop)
        {
        }
        //退回到主界面
        else if (arg0.ButtonCMD == AppConfig.Button_5_GoMainPage)
        {
            // Reloading Level_01 destroys this handler along with the scene; its OnDestroy
            // unsubscribes, and the handler in the reloaded scene subscribes again.
            SceneManager.LoadScene("Level_01");
        }
        //看广告增加角色
        else if (arg0.ButtonCMD == AppConfig.Button_101_OpenADforShop)
        {
            Debug.LogFormat("{0} open ad", Time.time);
        }
        

    }

    #endregion

    #region 音效关闭功能
    //开启关闭背景音乐功能
    private void Open_AudioSourceMusic()
    {
        if (AudioSourceMusic != null)
        {
            // A stored value of 0 disables the source and any other value enables it. A missing
            // AudioSource skips the whole step.
            if (PlayerAccountDB.SettingMusic == 0)
            {
                if (AudioSourceMusic.enabled)
                {
                    AudioSourceMusic.enabled = false;
                }
            }
            else
            {
                if (!AudioSourceMusic.enabled)
                {
                    AudioSourceMusic.enabled = true;
                }
            }
        }
    }

    //音效开启关闭功能
    private void Open_AudioSourceSound()
    {
        // Uses the same rule as music, read from SettingSound.
        if (AudioSourceSound != null)
        {
            if (PlayerAccountDB.SettingSound == 0)
            {
                if (AudioSourceSound.enabled)
                {
                    AudioSourceSound.enabled = false;
                }
            }
            else
            {
                if (!AudioSourceSound.enabled)
                {
                    AudioSourceSound.enabled = true;
                }
            }
        }
    }
    #endregion

    #region 语言触发更新功能
    /// <summary>
    /// The argument names the setting that changed: Sound re-reads SettingSound, Music re-reads
    /// SettingMusic, and any other value does nothing.
    /// </summary>
    private void OnLanguageEvent_Click(OpenCloseSettign arg0)
    {
        if (arg0 == OpenCloseSettign.Sound)
        {
            Open_AudioSourceSound();
        }
        else if (arg0 == OpenCloseSettign.Music)
        {
            Open_AudioSourceMusic();
        }
    }
    #endregion
    void Update()
    {

        // F1 to F4 set the current theme to IDs 1 to 4 directly, with no unlock check here.
        if (Input.GetKeyDown(KeyCode.F1))
        {
            PlayerAccountDB.SetCurrentTheme(1);
        }
        if (Input.GetKeyDown(KeyCode.F2))
        {
            PlayerAccountDB.SetCurrentTheme(2);
        }
        if (Input.GetKeyDown(KeyCode.F3))
        {
            PlayerAccountDB.SetCurrentTheme(3);
        }
        if (Input.GetKeyDown(KeyCode.F4))
        {
            PlayerAccountDB.SetCurrentTheme(4);
        }

        if (Input.GetKeyDown(KeyCode.F5))
        {
            // Adds one coin and, if a shop panel instance exists, refreshes its gold display so
            // the new total shows at once.
            PlayerAccountDB.AddCoin(1);
            if (Panel_Shop.Instance != null)
            {
                Panel_Shop.Instance.RefreshGoldRMB();
            }
        }

        //删除所有存档数据
        if (Input.GetKeyDown(KeyCode.F7))
        {
            // Deletes every PlayerPrefs key and value saved for the app.
            PlayerPrefs.DeleteAll();
            Debug.LogFormat("{0} Delete All PlayerPrefs!", Time.time);
        }   
    }
}
