/*
 * Persistent bridge to the Android ad SDK through two Java objects. Awake keeps the object across
 * scene loads and publishes Instance. It then creates and initializes both Java objects, shows the
 * privacy dialog and the splash ad, preloads the rewarded video, and loads Level_01 after 0.1
 * seconds. Each Show method sends one of four JSON ad messages to the Java side with a new
 * callback proxy: ImgCallBack for banner, splash and interstitial ads, VideoCallBack for video
 * ads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
namespace JALMEDEX
{
    public class PPXSDKManager : MonoBehaviour
    {       
        public static PPXSDKManager Instance;


        private AndroidJavaObject m_java;
        private AndroidJavaObject m_java_vivo;

	    /// <summary>
	    /// The four messages share one shape and differ only in AdId and Ad_Type.
	    /// </summary>
	    private string insert_msg = "{\"AdId\":\"YOUR_INSERT_AD_ID\", \"Ad_Type\":001, \"Ad_Location\":1}";//插屏
        private string open_msg = "{\"AdId\":\"YOUR_OPEN_AD_ID\", \"Ad_Type\":002, \"Ad_Location\":1}";//开屏
        private string banner_msg = "{\"AdId\":\"YOUR_BANNER_AD_ID\", \"Ad_Type\":003, \"Ad_Location\":1}";//banner
	    private string video_msg = "{\"AdId\":\"YOUR_VIDEO_AD_ID\", \"Ad_Type\":004, \"Ad_Location\":1}";//激励视频

        void Awake()
        {
            // Kept alive across scenes, so loading Level_01 below doesn't destroy it and Instance
            // stays valid.
            DontDestroyOnLoad(this);
            Instance = this;
            Debug.Log("PPXSDKMng");
            m_java = new AndroidJavaObject("com.u3d.pathpursuit.unityAndroid.Views.Unity1Android");
            m_java_vivo = new AndroidJavaObject("com.example.vivo.UnityAndroid");
            // Runs after both Java objects exist, since it calls into each of them.
            Init();

            PrivacyCallBack privacy = new PrivacyCallBack();
            m_java.Call("Privacy_Dialog",privacy);      

            ShowOpenAds();

            m_java.Call("VideoPreLoad",video_msg);
            Invoke("ChangeSceneToStart",0.1f);
        }
        private void ChangeSceneToStart()
        {
            SceneManager.LoadScene("Level_01");
        }

        private void Init()
        {
            Debug.Log("ppxsdk-----init");
            m_java.Call("initPer");
            Debug.Log("ppxsdk-----initSDK");
            m_java_vivo.Call("initSdk");
        }

        private void Exit()
        {
            Debug.Log("ppxsdk-----exit");
            m_java_vivo.Call("Exit");
        }
 


        public void ShowBannerAds()
        {
            Debug.Log("ppxsdk----->ShowBannerAds");
            // Each call builds a new proxy, so every request gets its own callback object.
            ImgCallBack banner = new ImgCallBack();
            m_java.Call("init",banner_msg,banner);
        }
        public void ShowOpenAds()
        { 
            Debug.Log("ppxsdk----->ShowOpenAds");
            ImgCallBack open = new ImgCallBack();
            m_java.Call("init",open_msg,open);
        }

        public void ShowInsertAds()
        {
            Debug.Log("ppxsdk----->ShowInsertAds");
             ImgCallBack insert = new ImgCallBack();
            m_java.Call("init",insert_msg,insert);
        }

        public void ShowVideoAds()
        {
            Debug.Log("ppxsdk----->ShowVideoAds");
            VideoCallBack video = new VideoCallBack();
            m_java.Call("startPlayAdv",video_msg,video);
        }
    }
}
