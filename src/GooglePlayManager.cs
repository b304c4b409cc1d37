using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

/// <summary>
/// Wrapper over the Google Play Games plugin: sign-in, leaderboard and score posting.
/// </summary>
public class GooglePlayManager
{
    public static GooglePlayManager Instence = new GooglePlayManager();

    public void Init()
    {
        PlayGamesPlatform.InitializeInstance(new PlayGamesClientConfiguration.Builder().Build());
        PlayGamesPlatform.Activate();
    }

    /// <summary>
    /// The callback gets whether sign-in worked and the player's name.
    /// </summary>
    public void Authenticating(Action<bool, string> callback)
    {
        PlayGamesPlatform.Instance.Authenticate(delegate (bool success, string error)
        {
            callback(success, success ? PlayGamesPlatform.Instance.localUser.userName : error);
        });
    }

    public void ShowLeaderboard(string boardId)
    {
        PlayGamesPlatform.Activate().ShowLeaderboardUI(boardId);
    }

    public void PostScore(int score, string boardId)
    {
        PlayGamesPlatform.Activate().ReportScore(score, boardId, delegate (bool success)
        {
            DebugText("PostScore " + score + " : " + success);
        });
    }

    public void DebugText(string msg)
    {
        Debug.Log("GooglePlay: " + msg);
    }
}
