/*
 * Every key is a fixed prefix joined with a level name, slot name or weapon id, so one save holds
 * separate values for each level and each weapon. Each setter writes its value and calls
 * PlayerPrefs.Save at once. When a key is unset, the getters fall back to LevelManager's level
 * list or to the weapon configuration.
 */
using UnityEngine;

/// <summary>
/// The player's save in PlayerPrefs: level results, money, bought and equipped weapons. No code here
/// plays a level, so level results are only read. In a new game the first level is unlocked and
/// each slot holds its first weapon, which counts as bought.
/// </summary>
public class PersistentGameStateManager : PersistentManager<PersistentGameStateManager>
{
	private const string NEWEST_LEVEL_KEY = "NewestUnlockedLevel";
	private const string SCORE_KEY = "Score_";
	private const string STARS_KEY = "Stars_";
	private const string COMPLETED_KEY = "Completed_";
	private const string MONEY_KEY = "PlayerMoney";
	private const string WEAPON_KEY = "Weapon_";
	private const string BOUGHT_KEY = "Bought_";

	public string NewestUnlockedLevelName
	{
		// Until a value is saved under this key, the newest unlocked level is the first entry of
		// the level list.
		get { return PlayerPrefs.GetString(NEWEST_LEVEL_KEY, PersistentManager<LevelManager>.Instance.levels[0].level); }
	}

	public int PlayerMoney
	{
		get { return PlayerPrefs.GetInt(MONEY_KEY); }
		set
		{
			PlayerPrefs.SetInt(MONEY_KEY, value);
			PlayerPrefs.Save();
		}
	}

	public int GetLevelScore(string level)
	{
		// An unset score or star count reads as 0.
		return PlayerPrefs.GetInt(SCORE_KEY + level);
	}

	public int GetStarsNumber(string level)
	{
		return PlayerPrefs.GetInt(STARS_KEY + level);
	}

	public bool IsCompletedOnEasy(string level)
	{
		// Only a stored 1 marks a difficulty as completed, and an unset key reads as 0.
		return PlayerPrefs.GetInt(COMPLETED_KEY + level + "_Easy") == 1;
	}

	public bool IsCompletedOnNormal(string level)
	{
		return PlayerPrefs.GetInt(COMPLETED_KEY + level + "_Normal") == 1;
	}

	public bool IsCompletedOnHard(string level)
	{
		return PlayerPrefs.GetInt(COMPLETED_KEY + level + "_Hard") == 1;
	}

	public bool IsLevelCompleted(string level)
	{
		return IsCompletedOnEasy(level) || IsCompletedOnNormal(level) || IsCompletedOnHard(level);
	}

	public string GetCurrentWeaponId(WeaponSlot.SlotType slot)
	{
		// The slot's enum name forms the key, as in "Weapon_MAIN", and with nothing saved the
		// slot's starting weapon is returned.
		return PlayerPrefs.GetString(WEAPON_KEY + slot, StartingWeaponId(slot));
	}

	public void SaveWeapon(WeaponSlot.SlotType slot, string weaponId)
	{
		PlayerPrefs.SetString(WEAPON_KEY + slot, weaponId);
		PlayerPrefs.Save();
	}

	public void SetWeaponBought(string weaponId)
	{
		PlayerPrefs.SetInt(BOUGHT_KEY + weaponId, 1);
		PlayerPrefs.Save();
	}

	public bool IsWeaponBought(string weaponId)
	{
		// The check against both starting weapons lets them read as bought with no stored flag.
		return PlayerPrefs.GetInt(BOUGHT_KEY + weaponId) == 1 ||
			weaponId == StartingWeaponId(WeaponSlot.SlotType.MAIN) ||
			weaponId == StartingWeaponId(WeaponSlot.SlotType.SECONDARY);
	}

	private string StartingWeaponId(WeaponSlot.SlotType slot)
	{
		// A slot's starting weapon is the first definition in that slot's list from the weapon
		// configuration.
		return GameStateManager.Instance.weaponConfiguration.GetDefinitionsBySlot(slot)[0].WeapoinId;
	}
}
