/*
 * Settings panel script. Start syncs the language dropdown to the stored setting, shows or hides
 * the team info according to an inspector flag, and hides FkPan. Each button handler plays the
 * click sound when VoiceContorller exists and then acts. The language toggle writes the new
 * setting, refreshes the main-page logo directly, and broadcasts a UI-language update over the
 * shared event hub.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_GameSettings : MonoBehaviour
{
    public Dropdown dropdownLan = null;

    public Transform teamInfo;

    /// <summary>
    /// Read only once, in Start; changing it later does not show or hide the team info.
    /// </summary>
    public bool IsShowTeamInfo;

    public GameObject TeamPan;

	public GameObject FkPan;

    void Start()
    {
        if (dropdownLan != null)
        {
            dropdownLan.value = PlayerAccountDB.SettingLaunguage;
        }

        if (IsShowTeamInfo)
        {
            ShowTeamInfo();
        }
        else
        {
            HideTeamInfo();
        }

		// FkPan starts inactive every time this panel starts. OnClick_Fk shows it and OnClick_EFk
		// hides it.
		FkPan.SetActive(false);

    }

    private void ShowTeamInfo()
    {
        if (teamInfo != null)
        {
            teamInfo.gameObject.SetActive(true);
        }
    }
    private void HideTeamInfo()
    {
        if (teamInfo != null)
        {
            teamInfo.gameObject.SetActive(false);
        }
    }

    public void OnClickChangeLuang()
    {
        if (VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayDiJi();
        }

        // Treated as a two-value switch: 0 becomes 1, and any other stored value becomes 0.
        if (PlayerAccountDB.SettingLaunguage == 0)
        {
            PlayerAccountDB.SetSettingLaunguage(1);
        }
        else
        {
            PlayerAccountDB.SetSettingLaunguage(0);
        }

        // Needs Panel_Level01.Instence to be set. The logo is updated directly, while other UI
        // relies on the broadcast that follows.
        Panel_Level01.Instence.SetLogo();

        SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.UILanguage);
    }

    public void SetTeamActive()
    {
        if (VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayDiJi();
        }

        if (TeamPan.activeSelf)
        {
            TeamPan.SetActive(false);
        }
        else
        {
            TeamPan.SetActive(true);
        }
    }

    public void OnClick_AppStore()
    {
        if (VoiceContorller.Instence != null)
        {
            VoiceContorller.Instence.PlayDiJi();
        }

        Application.OpenURL("https://itunes.apple.com/cn/app/path-pursuit/idAPPSTORE_APP_ID?mt=8");
    }


	public void OnClick_Fk()
	{
		FkPan.SetActive (true);
	}

	public void OnClick_EFk()
	{
		FkPan.SetActive (false);
	}

    private AndroidJavaObject m_java;

    /// <summary>
    /// AndroidJavaObject needs the Android player. The Java class is built and its ExtGame method
    /// is called with a fresh ExtGameCallBack on each press.
    /// </summary>
    public void OnClick_ExtGame()
    {
        m_java = new AndroidJavaObject("com.u3d.pathpursuit.unityAndroid.Views.Unity1Android");

        Debug.Log("App-------->退出");

        ExtGameCallBack GameCallBack = new ExtGameCallBack();

        m_java.Call("ExtGame", GameCallBack);
    }
}
