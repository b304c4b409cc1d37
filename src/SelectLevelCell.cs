/*
 * Drives one level button on the level select screen. Panel_SelectLevel calls SetLevelText, then
 * On_Open with a time string or On_Close. Clicking an open cell marks it current, tells the panel,
 * stores the level in PlayerAccountDB and loads MainScene in single mode.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectLevelCell : MonoBehaviour
{
	public int levelID;

	public Sprite m_ImagePassed;
	public Sprite m_ImageCurrent;
	public Image m_Button;
	public Image m_ImagePassedGO;
	public Text m_TimeText;
	public Text m_TextLevel;
	public Transform open;
	public Transform close;
	public int m_StateOpen;//0为关闭,1为打开           
	
	//start the game
	public bool IsStartGame;
	void Start(){

	}
	public void ImagePassedGODefault(){
		if(m_StateOpen>0 && m_ImagePassedGO!=null){
			m_ImagePassedGO.sprite=m_ImagePassed;
		}
	}
	public void OnClick_Level(){
		// Set once the scene load starts, so later clicks on this cell do nothing.
		if(!IsStartGame){
			if(m_StateOpen>0){
				if(bo!=null){
					bo.SetBgUnselected(levelID);
				}
				if(m_ImagePassedGO!=null){
					m_ImagePassedGO.sprite=m_ImageCurrent;
				}
				m_Button.color=new Color(255,255,255,0);
				IsStartGame=true;
				PlayerAccountDB.SetCurrentLevel(levelID);
				SceneManager.LoadScene("MainScene",LoadSceneMode.Single);
			}
		}
	}
	private Panel_SelectLevel bo;
	public void SetLevelText(Panel_SelectLevel pbo,int level){
		this.levelID=level;
		if(m_TextLevel!=null){
			m_TextLevel.text=level.ToString();
		}


		this.bo=pbo;
	}
	public void On_Open(string time){
		m_StateOpen=1;
		if(open!=null){
			open.gameObject.SetActive(true);
			// The time text changes only when the open object is assigned.
			m_TimeText.gameObject.SetActive(true);
			m_TimeText.text=time;
		}
		if(close!=null){
			close.gameObject.SetActive(false);
		}
	}
	public void On_Close(){
		m_StateOpen=0;
		if(open!=null){
			open.gameObject.SetActive(false);
			m_TimeText.gameObject.SetActive(false);
		}
		if(close!=null){
			close.gameObject.SetActive(true);
		}
	}
}
