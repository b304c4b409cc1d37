/*
 * Localizes a Text from LanguageID. Start subscribes to UpdateUILanguageEvent and fills the text;
 * later events refresh it only for the UILanguage argument. SettingLaunguage 0 picks English,
 * anything else Chinese, and a missing entry leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIText_Language : MonoBehaviour {
	private Text m_Txt;
	public int LanguageID=1;
	// Use this for initialization
	void Start () {
		SystemCommonEvent.Instance.UpdateUILanguageEvent.AddListener(
			new UnityEngine.Events.UnityAction<OpenCloseSettign>(OnLanguageEvent_Click));  

		RefreshLaunguage();
	}

	private void OnLanguageEvent_Click(OpenCloseSettign arg0){
		if(arg0==OpenCloseSettign.UILanguage){
			RefreshLaunguage();
		}
	}
	private void RefreshLaunguage(){
		if(m_Txt==null){
			m_Txt=GetComponent<Text>();
		}
		var c=LoadGameConfigDB.Instance.GetLanguageInfo(LanguageID);
		if(m_Txt!=null && c!=null){
			if(PlayerAccountDB.SettingLaunguage==0){
				m_Txt.text=c.LaunguageEN;
			}else{
				m_Txt.text=c.LaunguageCH;
			}
		}
	}

	void OnDestroy(){
		SystemCommonEvent.Instance.UpdateUILanguageEvent.RemoveListener(
			new UnityEngine.Events.UnityAction<OpenCloseSettign>(OnLanguageEvent_Click));
	}
}
