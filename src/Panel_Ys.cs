using UnityEngine;

public class Panel_Ys : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Stores "FirstGame"=1 so the notice counts as accepted, then hides the panel.
	/// </summary>
	public void OnClick_OK(){
		PlayerPrefs.SetInt("FirstGame",1);
		gameObject.SetActive(false);

	}

}
