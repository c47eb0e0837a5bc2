/*
 * Wraps Google Play Games sign-in, achievements and leaderboards for Lua, keeping the last known
 * sign-in outcome in a static flag. Authenticate has to run first, because it configures and
 * activates PlayGamesPlatform, which the other calls use through Social or
 * PlayGamesPlatform.Instance. The flag takes Authenticate's result, is set true by a successful
 * server auth code request, and is cleared by SignOut.
 */
using UnityEngine;
using System;
using SLua;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

[CustomLuaClass]
public class GPGSWrapper
{
    /// <summary>
    /// This is a local cache only; it does not ask the platform, so it can lag behind the real
    /// sign-in state.
    /// </summary>
    private static bool authenticated = false;

    public static void Authenticate(Action<bool> callback)
    {
        Debug.Log("GPGS Activating now...");

        var config = new PlayGamesClientConfiguration.Builder()
            .AddOauthScope("profile")
            .Build();

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;

        PlayGamesPlatform.Activate();
        // The result arrives asynchronously, and the flag is updated before the callback runs, so
        // IsAuthenticated is already consistent inside the callback.
        Social.localUser.Authenticate((bool success) => {
            Debug.Log("GPGS Auth result : " + success);
            authenticated = success;

            if (callback != null) callback(success);
        });
    }

    public static bool IsAuthenticated()
    {
        return authenticated;
    }

    public static void GetServerAuthCode(Action<bool, string> callback)
    {
        Debug.Log("GPGS.GetServerAuthCode()");
        
        PlayGamesPlatform.Instance.GetServerAuthCode((CommonStatusCodes status, string code) =>
        {
            Debug.Log("GPGS.GetServerAuthCode result : " + status);
            // A cached code counts as success too, and the flag is set because obtaining a code
            // implies a signed-in player.
            if (status == CommonStatusCodes.Success || status == CommonStatusCodes.SuccessCached)
            {
                authenticated = true;
                if (callback != null) callback(true, code);
            }
            else
            {
                // On failure the string argument carries the status name instead of a code, so
                // callers must check the bool first.
                if (callback != null) callback(false, status.ToString());
            }
            
        });
    }

    public static void ShowAchievementsUI()
    {
        Debug.Log("GPGS.ShowAchievementsUI()");
        Social.ShowAchievementsUI();
    }

    public static void UnlockAchievement(string achievementId)
    {
        Debug.Log("GPGS.UnlockAchievement()  " + achievementId);

        // Progress 100 is full completion, which unlocks a standard achievement; the result is
        // only logged and not reported back to the caller.
        Social.ReportProgress(achievementId, 100, (bool success) =>
        {
            Debug.Log("GPGS Unlock result : " + success);
        });
    }

    public static void ShowLeaderboardUI()
    {
        Debug.Log("GPGS.ShowLeaderboardUI()");
        Social.ShowLeaderboardUI();
    }

    public static void SignOut()
    {
        authenticated = false;
        PlayGamesPlatform.Instance.SignOut();
    }

}
