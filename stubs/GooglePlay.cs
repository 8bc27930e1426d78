// Stand-in for the Google Play plug-in: sign-in connects at once on this machine, the leaderboard keeps
// the last score submitted to each board, and billing connects and owns no purchase (it answers unpaid).
using System;
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> where T : new()
{
    public static readonly T Instance = new T();
}

public class GooglePlayConnectionResult
{
    public bool IsSuccess;
}

public class GooglePlayConnection
{
    public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

    public void Connect()
    {
        Debug.Log("[GooglePlay] connect");
        if (ActionConnectionResultReceived != null)
            ActionConnectionResultReceived(new GooglePlayConnectionResult { IsSuccess = true });
    }
}

public class GooglePlayManager
{
    public Dictionary<string, long> scores = new Dictionary<string, long>();

    public void SubmitScore(string leaderboardName, long score)
    {
        scores[leaderboardName] = score;
        Debug.Log("[GooglePlay] submit score " + score + " to " + leaderboardName);
    }
}

public class GameBillingManager
{
    public static void init()
    {
        Debug.Log("[Billing] connected; no purchase owned");
    }
}
