public interface ISocialManager
{
	bool IsUserAuthenticated();
	void CompleteAchievement(string achievementId);
	void ReportScore(long score, string scoreId);
	void Authenticate();
	void ShowAchievementsWindow();
	void ShowLeaderboardWindow();
	void ResetAchievements();
	void SyncAchievements(GameCenterController gameCenterController);
	void SyncLeaderBoards(GameCenterController gameCenterController);
}
