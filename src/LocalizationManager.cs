using System.Collections.Generic;

/// <summary>
/// The menus' English texts by tag; an unknown tag comes back as itself.
/// </summary>
public class LocalizationManager : PersistentManager<LocalizationManager>
{
	private readonly Dictionary<string, string> _texts = new Dictionary<string, string>
	{
		{ "LEVEL_1", "Dust Valley" },
		{ "LEVEL_2", "Red Canyon" },
		{ "LEVEL_3", "Iron Bridge" },
		{ "LEVEL_4", "Frozen Pass" },
		{ "LEVEL_5", "Sunken Port" },
		{ "LEVEL_6", "Ash Fields" },
		{ "LEVEL_7", "Storm Ridge" },
		{ "LEVEL_8", "Night Harbor" },
		{ "LEVEL_9", "Steel Fortress" },
		{ "LEVEL_10", "Last Stand" },
		{ "CANNON", "Cannon" },
		{ "GATLING", "Gatling Gun" },
		{ "LASER", "Laser" },
		{ "PLASMA", "Plasma Cannon" },
		{ "ROCKETS", "Rockets" },
		{ "HOMING", "Homing Missiles" },
		{ "MINES", "Mines" }
	};

	public string GetLocalizedText(string tag)
	{
		string text;
		return _texts.TryGetValue(tag, out text) ? text : tag;
	}
}
