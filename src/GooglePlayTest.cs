/*
 * Connects to Google Play Games at startup when enabled, and forwards leaderboard display and
 * score posts for one configured board ID to the shared GooglePlayManager instance.
 */
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GooglePlayTest : MonoBehaviour
{
    public string m_BoardId;
    public bool isGooglePlay = true;
    public static GooglePlayTest Instence = null;
    private void Awake()
    {
        Instence = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        if (isGooglePlay)
        {
            // Init runs before Authenticating, and the result is delivered to
            // AuthenticatingCallBack.
            GooglePlayManager.Instence.Init();
            GooglePlayManager.Instence.Authenticating(AuthenticatingCallBack);
        }
    }
    public void ShowLeaderBoaed()
    {
        GooglePlayManager.Instence.ShowLeaderboard(m_BoardId);
    }
    public void SetBestScore(int score)
    {
        GooglePlayManager.Instence.PostScore(score, m_BoardId);
    }
    public void AuthenticatingCallBack(bool success, string uname)
    {
        Debug.Log(success);
        // Both outcomes are written to the console and to the manager's debug text, and nothing
        // else changes on failure.
        if (success)
        {
            Debug.Log("Authenticating success : " + uname);
            GooglePlayManager.Instence.DebugText("Authenticating success : " + uname);
        }
        // fail
        else
        {
            Debug.Log("Authenticating failed  ");
            GooglePlayManager.Instence.DebugText("Authenticating failde ");
        }
    }

}
