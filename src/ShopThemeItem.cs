/*
 * Shows one theme tile in the shop. At Start it reads the unlock list and sets the state to Open
 * or Close. An unlocked tile shows the unlocked label (entry 3) with the mask, but the current
 * theme hides both. A locked tile shows entry 4 with the unlock level. Clicking an Open tile makes
 * it the current theme and refreshes the shop; press and release tint the image and its
 * sub-images.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopThemeItem : MonoBehaviour {
	public enum EnumItemState{
		Close=1,
		Open,
		CurrentUse,
	}
	public int ThemeID;
	public EnumItemState m_EnumItemState=EnumItemState.Close;
	public Transform StateTrans;
	public Text StateText;


	public Transform MaskImg;
	private Image CurrentImg;
	public Color ColorOnDown=Color.green;
	public Color ColorOnUp=Color.white;
	public List<Image> SubImgList=new List<Image>();



	/// <summary>
	/// Reloaded on every ShowState call.
	/// </summary>
	List<int> UnlockList=new List<int>();
	// Use this for initialization
	void Start () {
		CurrentImg=GetComponent<Image>();
		// The press colour comes from the account data and replaces the inspector value.
		ColorOnDown=PlayerAccountDB.GetButtonOnDownColor();
		ShowState();
	}

	private void ShowMaskImg(){
		if(MaskImg!=null){
			MaskImg.gameObject.SetActive(true);
		}
	}
	private void HideMaskImg(){
		if(MaskImg!=null){
			MaskImg.gameObject.SetActive(false);
		}
	}

	public void HideStateText(){
		if(StateTrans!=null){
			StateTrans.gameObject.SetActive(false);

		}
		HideMaskImg();
	}
	public void ShowStateText(){
		if(StateTrans!=null){
			StateTrans.gameObject.SetActive(true);

		}
		ShowMaskImg();
	}

	public void ShowSuccessUnlock(){
		ShowStateText();
		var c = LoadGameConfigDB.Instance.GetLanguageInfo(3);
		if(PlayerAccountDB.SettingLaunguage==0){
			// This overload only sets the text; the parameterless one shows the label container
			// and mask.
			ShowStateText(c.LaunguageEN);
		}else{
			ShowStateText(c.LaunguageCH);
		}
	}

	private void ShowState(){
		UnlockList=PlayerAccountDB.GetShopThemeUnlockList();
		if(UnlockList.Contains(ThemeID)){
			m_EnumItemState=EnumItemState.Open;
			ShowSuccessUnlock();
			// The current theme shows no label and no mask.
			if(PlayerAccountDB.CurrentTheme==ThemeID){
				HideStateText();
			}
		}else{
			m_EnumItemState=EnumItemState.Close;
			var info=PlayerAccountDB.GetThemeInfoByID(ThemeID);
			var c = LoadGameConfigDB.Instance.GetLanguageInfo(4);
			if(PlayerAccountDB.SettingLaunguage==0){
				// English puts the level after the text, Chinese before it: level 5 gives "text 5"
				// or "5 text".
				string str=string.Format ("{0} {1}",c.LaunguageEN,info.UnlockLevel);
				ShowStateText(str);
			}else{
				string str=string.Format ("{0} {1}",info.UnlockLevel,c.LaunguageCH);
				ShowStateText(str);
			}
		}
	}
	private void ShowStateText(string txt){
		if(StateText!=null){
			StateText.text=txt;

		}
	}
	public void Btn_OnClick(){
		// Clicks on Close tiles do nothing.
		if(m_EnumItemState==EnumItemState.Open){
			PlayerAccountDB.SetCurrentTheme(ThemeID);
			if(Panel_Shop.Instance!=null){
				Panel_Shop.Instance.RefreshState();
			}
			Debug.LogFormat("{0} >id: {1}",Time.time,ThemeID);
		}
	}

	public void Btn_OnDown(){
		if(CurrentImg!=null){
			CurrentImg.color=ColorOnDown;
		}
		for(int i=0;i<SubImgList.Count;i++){
			Image item=SubImgList[i];
			if(item!=null){
				item.color=ColorOnDown;
			}
		}
		if(VoiceContorller.Instence!=null){
			VoiceContorller.Instence.PlayDiJi();
		}
	}
	public void Btn_OnUp(){
		if(CurrentImg!=null){
			CurrentImg.color=ColorOnUp;
		}
		for(int i=0;i<SubImgList.Count;i++){
			Image item=SubImgList[i];
			if(item!=null){
				item.color=ColorOnUp;
			}
		}
	}
}
