/*
 * At Start, sets this Image to the current theme's background when BgId is 1, and to its overlay
 * image for any other BgId.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStyle_ThemeBG : MonoBehaviour {
	private Image ThemeBg;
	public int BgId=1;
	// Use this for initialization
	void Start () {
		ThemeBg=GetComponent<Image>();
		RefreshBg();
	}

	private void RefreshBg(){
		ThemeInfo themeInfo=PlayerAccountDB.GetThemeInfo();
		if(ThemeBg!=null){
			if(BgId==1){
				ThemeBg.sprite=themeInfo.BgImage;
			}else{
				ThemeBg.sprite=themeInfo.BgzhezhaoImage;
			}
		}
	}
}
