/*
 * Runs the role shop carousel: a horizontal drag moves the centred role ID one step, kept within 1
 * to AppConfig.ShopMaxRoleCount, and the old and new IDs form a key that PlayableDirectorBO uses
 * to pick the transition timeline. CurrentCenterID is the state shared by dragging and buying.
 * After every drag or click, RefreshStateBuyBtn reads ownership, the role in use and the coin
 * count from PlayerAccountDB, then sets the buy button to one of four label and enable states.
 * Start wires the click handler, enlarges the default button and sets the first button state.
 */
using UnityEngine.Timeline;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Text;

public class Panel_Shop_RoleWindow : MonoBehaviour,IBeginDragHandler, IDragHandler, IEndDragHandler{
	public TimeControlPlayable aa;
	public float m_BeginMousePosX;
	public bool m_IsRightToLeft;

	public List<Transform> RoleAnimLeftList=new List<Transform>();
	public List<Transform> TargetPosList_Goleft=new List<Transform>();

	public Transform m_ContentTable;

	public List<Panel_Shop_RoleItem> m_RoleItemList=new List<Panel_Shop_RoleItem>();

	/// <summary>
	/// Role ID at the centre, counted from 1; OnEndDrag keeps it within 1 to
	/// AppConfig.ShopMaxRoleCount, and every buy button decision reads it.
	/// </summary>
	private int CurrentCenterID=1;//RoleID
	/// <summary>
	/// ID held before the latest drag; it becomes the leading part of the animation key.
	/// </summary>
	private int CurrentCenterIDLast=1;
	private StringBuilder animKey=new StringBuilder();

	public Button m_BtnBuy;
	public Button m_BtnDefaultBig;
	public Text m_BtnBuyText;

	public Image m_GoldRMBIcon;
	/// <summary>
	/// Left inset given to the buy text while the price icon shows, so the text sits beside the
	/// icon.
	/// </summary>
	public float m_GoldRMBIconPosX1=94;
	public float m_GoldRMBIconPosX2;

	/// <summary>
	/// Values start at 1; RefreshStateBuyBtn picks one from ownership and coins.
	/// </summary>
	public enum ShowBtnBuyTextEnum{
		Using=1,
		NotEnoughMoney,
		CanBePurchased,
		AlreadyPurchased,
	}
	void Start () {
		
		if(m_BtnBuy!=null){
			// Clears listeners added at runtime first, so On_BtnClick is attached once.
			m_BtnBuy.onClick.RemoveAllListeners();
			m_BtnBuy.onClick.AddListener(On_BtnClick);
		}
		DefaultRoleListState();
		RefreshStateBuyBtn();
	}

	private void BuyButtonEnabled_True(){
		if(m_BtnBuy!=null){
			m_BtnBuy.enabled=true;
			m_BtnBuy.GetComponent<Image>().color=Color.white;
		}
	}
	/// <summary>
	/// Turning the component off blocks clicks, and the gray tint shows that state.
	/// </summary>
	private void BuyButtonEnabled_False(){
		if(m_BtnBuy!=null){
			m_BtnBuy.enabled=false;
			m_BtnBuy.GetComponent<Image>().color=Color.gray;
		}
	}
	/// <summary>
	/// The two owned states show localized labels (entries 14 and 5; SettingLaunguage 0 picks
	/// English, anything else Chinese) and hide the price icon. The two unowned states show the
	/// role price next to the icon, and only NotEnoughMoney disables the button.
	/// </summary>
	private void ShowBtnBuyText(ShowBtnBuyTextEnum state){
		if(state==ShowBtnBuyTextEnum.Using){
			BuyButtonEnabled_True();
			var c = LoadGameConfigDB.Instance.GetLanguageInfo(14);
			if(PlayerAccountDB.SettingLaunguage==0){
				if(m_BtnBuyText!=null){
					m_BtnBuyText.text=c.LaunguageEN;
				}
			}else{
				if(m_BtnBuyText!=null){
					m_BtnBuyText.text=c.LaunguageCH;
				}
			}
			ShowGoldRMBIcon(false);
		}else if(state==ShowBtnBuyTextEnum.NotEnoughMoney){
			BuyButtonEnabled_False();
			ShowGoldRMBIcon(true);
			var c=PlayerAccountDB.GetRoleInfo(CurrentCenterID);
			if(m_BtnBuyText!=null){
				m_BtnBuyText.text=c.Price.ToString();
			}
		}else if(state==ShowBtnBuyTextEnum.CanBePurchased){
			BuyButtonEnabled_True();
			ShowGoldRMBIcon(true);
			var c=PlayerAccountDB.GetRoleInfo(CurrentCenterID);
			if(m_BtnBuyText!=null){
				m_BtnBuyText.text=c.Price.ToString();
			}
		}else if(state==ShowBtnBuyTextEnum.AlreadyPurchased){
			BuyButtonEnabled_True();
			ShowGoldRMBIcon(false);
			var c = LoadGameConfigDB.Instance.GetLanguageInfo(5);
			if(PlayerAccountDB.SettingLaunguage==0){
				if(m_BtnBuyText!=null){
					m_BtnBuyText.text=c.LaunguageEN;
				}
			}else{
				if(m_BtnBuyText!=null){
					m_BtnBuyText.text=c.LaunguageCH;
				}
			}
		}
	}

	/// <summary>
	/// Press feedback only: logs the time and plays the click sound; buying runs in On_BtnClick.
	/// </summary>
	public void OnDown_BtnBuy(){
		Debug.LogFormat("{0} on down",Time.time);
		if(VoiceContorller.Instence!=null){
			VoiceContorller.Instence.PlayDiJi();
		}
	}
		
	private void DefaultRoleListState(){
		if(m_BtnDefaultBig!=null){
			var rt=m_BtnDefaultBig.GetComponent<RectTransform>();
			rt.localScale=new Vector3(1.5f,1.5f,1.5f);
		}
	}

	/// <summary>
	/// Redraws every role item after a purchase so its owned state shows; null entries are skipped.
	/// </summary>
	private void RefreshState(){
		for(int i=0;i<m_RoleItemList.Count;i++){
			var item=m_RoleItemList[i];
			if(item!=null){
				item.ShowState();
			}
		}

	}
	/// <summary>
	/// An owned role becomes the role in use. An unowned role is bought only when coins cover the
	/// price, which falls back to AppConfig.BuyRolePrice when there is no role info. Example: 300
	/// coins and price 200 give AddCoin(-200), leaving 100, and the role is marked bought.
	/// </summary>
	public void On_BtnClick(){
		int coinCount=PlayerAccountDB.CoinCount;
		int RolePrice=AppConfig.BuyRolePrice;
		var info=PlayerAccountDB.GetRoleInfo(CurrentCenterID);
		if(info!=null){
			RolePrice=info.Price;
		}
		string msg=string.Empty;
		bool isBuy=PlayerAccountDB.IsEverBought(CurrentCenterID);
		if(isBuy){
			//成功了
			PlayerAccountDB.SaveCurrentUseRoleID(CurrentCenterID);
			msg="use:"+PlayerAccountDB.CurrentUseRoleID;
		}else{
			// Equal counts as enough: 200 coins buy a role priced 200.
			if(coinCount>=RolePrice){
				PlayerAccountDB.AddCoin(RolePrice*-1);
				PlayerAccountDB.BuyShopRole(CurrentCenterID);
				RefreshState();

				if(Panel_Shop.Instance!=null){
					Panel_Shop.Instance.RefreshGoldRMB();
				}
				msg="buy success!";
			}
			else{
				msg="Gold coins are not enough!!!";
			}
		}
		// Re-reads the state after every branch. A role just bought is not yet in use, so the
		// button moves to AlreadyPurchased.
		RefreshStateBuyBtn();

		Debug.LogFormat("{0} curID={1} msg:{2}",Time.time,CurrentCenterID,msg);
	}

	/// <summary>
	/// Uses the same price rule as On_BtnClick, so the button state matches what a click will do.
	/// </summary>
	private void RefreshStateBuyBtn(){
		bool isBuy=PlayerAccountDB.IsEverBought(CurrentCenterID);
		if(isBuy){
			int id=PlayerAccountDB.CurrentUseRoleID;
			if(id==CurrentCenterID){
				ShowBtnBuyText(ShowBtnBuyTextEnum.Using);
			}else{
				ShowBtnBuyText(ShowBtnBuyTextEnum.AlreadyPurchased);
			}
		}else{
			//进行价格判定
			int coinCount=PlayerAccountDB.CoinCount;
			int RolePrice=AppConfig.BuyRolePrice;
			var info=PlayerAccountDB.GetRoleInfo(CurrentCenterID);
			if(info!=null){
				RolePrice=info.Price;
			}
			if(coinCount>=RolePrice){
				ShowBtnBuyText(ShowBtnBuyTextEnum.CanBePurchased);
			}else{
				ShowBtnBuyText(ShowBtnBuyTextEnum.NotEnoughMoney);
			}

		}

	}

	/// <summary>
	/// Shows or hides the icon and shifts the text's left edge to match: the inset is
	/// m_GoldRMBIconPosX1 with the icon and 0 without.
	/// </summary>
	private void ShowGoldRMBIcon(bool v){
		if(m_GoldRMBIcon!=null){
			if(v){
				m_GoldRMBIcon.gameObject.SetActive(v);
				var rt=m_BtnBuyText.GetComponent<RectTransform>();
				rt.offsetMin=new Vector2(m_GoldRMBIconPosX1,0);
			}else{
				m_GoldRMBIcon.gameObject.SetActive(v);
				var rt=m_BtnBuyText.GetComponent<RectTransform>();
				rt.offsetMin=new Vector2(0,0);
			}
		}
	}
	private void HideBuyBtn(){

	}
	private void ShowBuyBtn(){
		if(m_BtnBuy!=null){
			m_BtnBuy.gameObject.SetActive(true);
		}

	}

	#region IBeginDragHandler implementation

	public void OnBeginDrag (PointerEventData eventData)
	{
		// Baseline x for the first OnDrag step.
		m_BeginMousePosX=Input.mousePosition.x;
	}
	#endregion

	#region IDragHandler implementation

	public void OnDrag (PointerEventData eventData)
	{
		// The baseline is reset after each event, so only the latest movement sets the direction.
		// Example: x going from 500 to 480 gives a delta of -20, which means right to left; a
		// delta of 0 also counts as right to left.
		float delta=Input.mousePosition.x-m_BeginMousePosX;
		if(delta>0){
			m_IsRightToLeft=false;
		}else{
			m_IsRightToLeft=true;
		}
		m_BeginMousePosX=Input.mousePosition.x;
	}
	#endregion

	#region IEndDragHandler implementation
	//1.判定当前第几个角色在屏幕中央
	//2.播放动画
	public void OnEndDrag (PointerEventData eventData)
	{
		// Right to left moves to the next ID, left to right to the previous, clamped at both ends;
		// at the last ID it stays there.
		if(m_IsRightToLeft){
			CurrentCenterID++;
			if(CurrentCenterID>AppConfig.ShopMaxRoleCount){
				CurrentCenterID=AppConfig.ShopMaxRoleCount;
			}
		}else{
			CurrentCenterID--;
			if(CurrentCenterID<1){
				CurrentCenterID=1;
			}
		}
		// Key example: last ID 1 and new ID 2 give "12", which PlayableDirectorBO parses to 12.
		// When clamped at the first ID the key is "11".
		animKey=new StringBuilder();
		animKey.Append(CurrentCenterIDLast);
		animKey.Append(CurrentCenterID);
		// Stored before playing so the next drag builds its key from this position.
		CurrentCenterIDLast=CurrentCenterID;
		if(PlayableDirectorBO.Instance!=null){
			PlayableDirectorBO.Instance.PlayShopRoleList(m_IsRightToLeft,animKey.ToString(),CurrentCenterID);
		}
		RefreshStateBuyBtn();
	}
	#endregion
}
