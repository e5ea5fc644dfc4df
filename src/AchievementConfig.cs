public class AchievementConfig
{
}
