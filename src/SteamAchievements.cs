/*
 * Unity component implementing ISocialManager where authentication reports false and most calls do
 * nothing; Authenticate hands off to the persistent GameCenterController's SyncAchievements, and
 * SyncAchievements delegates to the given controller's DefaultAchievementSync.
 */
using UnityEngine;

public class SteamAchievements : MonoBehaviour, ISocialManager
{
    private bool _requestedStats;
    private bool _statsValid;
    private bool _storeStats;

    public AchievementConfig achievementConfig;

    public SteamAchievements()
    {
    }

    /// <summary>
    /// Always returns false, so callers see the user as not signed in.
    /// </summary>
    public bool IsUserAuthenticated()
    {
        return false;
    }

    public void CompleteAchievement(string achievementId)
    {
    }

    public void ReportScore(long score, string scoreId)
    {
    }

    public void Authenticate()
    {
        if (Debug.isDebugBuild)
        {
        }

        PersistentManager<GameCenterController>.Instance.SyncAchievements();
    }

    public void ShowAchievementsWindow()
    {
        if( Debug.isDebugBuild )
        {
        }
    }

    public void ShowLeaderboardWindow()
    {
        if( Debug.isDebugBuild )
        {
        }
    }

    public void ResetAchievements()
    {
    }

    /// <summary>
    /// A null controller here throws NullReferenceException.
    /// </summary>
    public void SyncAchievements(GameCenterController gameCeneterController)
    {  
        gameCeneterController.DefaultAchievementSync();
    }

    public void SyncLeaderBoards(GameCenterController gameCenterController)
    {
    }

}
