using System;
using UnityEngine;

/// <summary>
/// Owns the platform's social manager (on PC, SteamAchievements) and syncs the achievements that
/// the save lists as completed.
/// </summary>
public class GameCenterController : PersistentManager<GameCenterController>
{
	private const string COMPLETED_ACHIEVEMENTS_KEY = "CompletedAchievements";

	private ISocialManager _socialManager;

	void Start()
	{
		_socialManager = gameObject.AddComponent<SteamAchievements>();
		_socialManager.Authenticate();
	}

	public void SyncAchievements()
	{
		_socialManager.SyncAchievements(this);
	}

	public void DefaultAchievementSync()
	{
		string[] completed = PlayerPrefs.GetString(COMPLETED_ACHIEVEMENTS_KEY).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		foreach (string achievementId in completed)
			_socialManager.CompleteAchievement(achievementId);
		Debug.Log("Achievements synced: " + completed.Length);
	}
}
