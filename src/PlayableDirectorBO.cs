/*
 * Maps integer command IDs to Timeline PlayableDirectors set in the inspector and exposes itself
 * through a static Instance assigned in Awake. PlayShopRoleList parses the animation key, shows
 * "cmd-centreID" in the optional log Text, and plays every listed director whose ID matches.
 */
using UnityEngine;
using UnityEngine.Playables;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayableDirectorBO : MonoBehaviour {
	public static PlayableDirectorBO Instance=null;
	public List<AnimPlayableInfo> AnimList=new List<AnimPlayableInfo>();
	public int CurrentCmd;
	void Awake(){
		Instance=this;
	}
	void Start () {
		if(Log!=null){
			Log.gameObject.SetActive(IsShowLog);
		}
	}

	/// <summary>
	/// 播放当前场景的动画Do
	/// </summary>
	/// <param name="animID">播放哪个特Animation.</param>
	public void PlayShopRoleList(bool isRight,string animID,int currentCenterID){
		int cmd=0;
		// An unparsable key leaves cmd at 0.
		int.TryParse(animID,out cmd);
		CurrentCmd=cmd;
		string str=string.Format("{0}-{1}",cmd,currentCenterID);
		ShowLog(str);
		for(int i=0;i<AnimList.Count;i++){
			var item=AnimList[i];
			if(item!=null){
				// Every entry with this ID plays, not only the first; an entry without a director
				// logs a warning.
				if(item.ID==cmd){
					if(item.Cur_PlayableDirector!=null){
						item.Cur_PlayableDirector.Play();
					}else{
						Debug.LogWarningFormat("{0} cmd:{1}",Time.time,cmd);
					}
				}
			}
		}
	}
	/// <summary>
	/// 用于检测显示日志
	/// </summary>

	public bool IsShowLog=true;
	public Text Log;
	private void ShowLog(string msg){
		if(Log!=null){
			Log.text=msg;
		}
	}
}
[System.Serializable]
public class AnimPlayableInfo{
	public int ID=12;
	public PlayableDirector Cur_PlayableDirector;
}
