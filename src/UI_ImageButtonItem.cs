using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Generic image button that reports through SendCommonEvent with ButtonCMD set to ButtonID. Press
/// tints the image and sub-images and plays the click sound. Release restores the tint and sends
/// the event, and Btn_OnClick sends the same event on its own.
/// </summary>
public class UI_ImageButtonItem : MonoBehaviour {
	public int ButtonID;
	private Image CurrentImg;
	public Color ColorOnDown=Color.green;
	public Color ColorOnUp=Color.white;
	public List<Image> SubImgList=new List<Image>();
	// Use this for initialization
	void Start () {
		CurrentImg=GetComponent<Image>();
		// The press colour comes from the account data and replaces the inspector value.
		ColorOnDown=PlayerAccountDB.GetButtonOnDownColor();
	}

	public void Btn_OnClick(){
		UIParameterInfo info=new UIParameterInfo();
		info.ButtonCMD=ButtonID;
		SendCommonEvent.Instance.Send_GameUIEvent(info);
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
		UIParameterInfo info=new UIParameterInfo();
		info.ButtonCMD=ButtonID;
		SendCommonEvent.Instance.Send_GameUIEvent(info);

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
