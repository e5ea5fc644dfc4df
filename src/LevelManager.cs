using System;

/// <summary>
/// The game's ten levels in play order, each chained to the one before and after it.
/// </summary>
public class LevelManager : PersistentManager<LevelManager>
{
	[Serializable]
	public class LevelConfig
	{
		public string level;
		public string nameTag;
		public string prevLevel;
		public string nextLevel;

		public LevelConfig(string level, string nameTag, string prevLevel, string nextLevel)
		{
			this.level = level;
			this.nameTag = nameTag;
			this.prevLevel = prevLevel;
			this.nextLevel = nextLevel;
		}
	}

	public LevelConfig[] levels =
	{
		new LevelConfig("Level1", "LEVEL_1", null, "Level2"),
		new LevelConfig("Level2", "LEVEL_2", "Level1", "Level3"),
		new LevelConfig("Level3", "LEVEL_3", "Level2", "Level4"),
		new LevelConfig("Level4", "LEVEL_4", "Level3", "Level5"),
		new LevelConfig("Level5", "LEVEL_5", "Level4", "Level6"),
		new LevelConfig("Level6", "LEVEL_6", "Level5", "Level7"),
		new LevelConfig("Level7", "LEVEL_7", "Level6", "Level8"),
		new LevelConfig("Level8", "LEVEL_8", "Level7", "Level9"),
		new LevelConfig("Level9", "LEVEL_9", "Level8", "Level10"),
		new LevelConfig("Level10", "LEVEL_10", "Level9", null)
	};

	public LevelConfig GetLevel(string levelName)
	{
		return Array.Find(levels, delegate(LevelConfig x) { return x.level == levelName; });
	}
}
