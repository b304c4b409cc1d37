/*
 * Shows a sound (ID 1) or music (any other ID at Start) toggle. Start reads the setting (0 is off,
 * anything else on) and places the knob. A click plays the click sound, flips the state, moves and
 * recolours the knob, and saves 1 or 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButton_SingleBox : MonoBehaviour {
	public Image btnSoundBG;
	public Image btnSound;
	bool btnSoundState;
	[TooltipAttribute("1=sound,2=music")]
	public int ID=1;//1=sound,2=music
	/// <summary>
	/// Knob x when on; the left position means off.
	/// </summary>
	public float btnSoundPosRight=48;
	public float btnSoundPosLeft=-48;


	public Color Color_Open=Color.green;
	public Color Color_Close=Color.gray;
	// Use this for initialization
	void Start () {
		if(ID==1){
			if(PlayerAccountDB.SettingSound==0){
				btnSoundState=false;
			}else{
				btnSoundState=true;
			}
			Refresh_ShowState();
		}else{
			if(PlayerAccountDB.SettingMusic==0){
				btnSoundState=false;
			}else{
				btnSoundState=true;
			}
			Refresh_ShowState();
		}
	}

	private void Refresh_ShowState(){
		if(btnSound!=null){
			RectTransform rect=btnSound.GetComponent<RectTransform>();
			if(btnSoundState){
				rect.localPosition=new Vector3(btnSoundPosRight,rect.localPosition.y,rect.localPosition.z);
				btnSoundBG.color=Color_Open;
			}else{
				rect.localPosition=new Vector3(btnSoundPosLeft,rect.localPosition.y,rect.localPosition.z);
				btnSoundBG.color=Color_Close;
			}
		}
	}
	public void OnClick_btnSound(){
		if(VoiceContorller.Instence!=null){
			VoiceContorller.Instence.PlayDiJi();
		}
		OnClick_btnSound2();
	}
	private void OnClick_btnSound2(){
		if(btnSound!=null){
			RectTransform rect=btnSound.GetComponent<RectTransform>();
			// The state flips only when btnSound is assigned; without it, nothing changes or is
			// saved.
			if(btnSoundState){
				rect.localPosition=new Vector3(btnSoundPosLeft,rect.localPosition.y,rect.localPosition.z);
				btnSoundState=!btnSoundState;
				btnSoundBG.color=Color_Close;
			}else{
				rect.localPosition=new Vector3(btnSoundPosRight,rect.localPosition.y,rect.localPosition.z);
				btnSoundState=!btnSoundState;
				btnSoundBG.color=Color_Open;
			}
			SaveState(btnSoundState);
		}
	}

	private void SaveState(bool btnSoundState){
		// Only IDs 1 and 2 save; any other ID writes nothing.
		if(this.ID==1){
			if(btnSoundState){
				PlayerAccountDB.SetSettingSound(1);
				Debug.LogFormat("{0} sound btnSound state:{1}",Time.time,1);
			}else{
				PlayerAccountDB.SetSettingSound(0);
				Debug.LogFormat("{0} sound btnSound state:{1}",Time.time,0);
			}
		}else if(this.ID==2){
			if(btnSoundState){
				PlayerAccountDB.SetSettingMusic(1);
				Debug.LogFormat("{0} btnSound state:{1}",Time.time,1);
			}else{
				PlayerAccountDB.SetSettingMusic(0);
				Debug.LogFormat("{0} btnSound state:{1}",Time.time,0);
			}
		}
	}
}
