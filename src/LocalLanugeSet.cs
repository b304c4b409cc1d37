/*
 * On the first launch, Start picks the language setting from the system language: 1 for Chinese or
 * Simplified Chinese, 0 for anything else. It then marks the first entry as done. Every launch
 * ends by broadcasting a UI language update.
 */
using UnityEngine;

public class LocalLanugeSet : MonoBehaviour
{

    #region Unity Method

    void Start()
    {
        GetLocalLanguage();
    }

    #region Events

    #endregion

    #endregion

    #region Public Method

    #endregion


    #region Private Method
    private void GetLocalLanguage()
    {
        //当第一次进入游戏的时候 获取本地语言 保存至本地
        if (PlayerAccountDB.FirstEnterGame == 0)
        {
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                PlayerAccountDB.SetSettingLaunguage(1);
            }
            else
            {
                PlayerAccountDB.SetSettingLaunguage(0);
            }
            PlayerAccountDB.SetFirstEnterGame(1);
        }
        SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.UILanguage);
    }
    #endregion
}
