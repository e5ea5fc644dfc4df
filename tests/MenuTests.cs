using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	private readonly StringWriter _log = new StringWriter();

	private Scene Start(params string[] prefs)
	{
		PlayerPrefs.DeleteAll();
		foreach (string pref in prefs)
			PlayerPrefs.SetString(pref.Split('=')[0], pref.Split('=')[1]);
		Console.SetOut(_log);
		return new Scene();
	}

	private static string Run(Scene scene, params string[] commands)
	{
		foreach (string command in commands)
			scene.Run(command);
		return scene.Print();
	}

	[Fact]
	public void OpeningLevelsFocusesNewestUnlockedLevelAndBuildsTilesOnce()
	{
		Scene scene = Start();
		Assert.StartsWith("Level1: Dust Valley, score 0", Run(scene, "levels"));
		Assert.Contains("prev hidden, next shown", scene.Print());

		PlayerPrefs.SetString("NewestUnlockedLevel", "Level3");
		Assert.StartsWith("Level3: Iron Bridge", Run(scene, "hangar", "levels"));
		Assert.Equal(10, scene.levels.levelsRoot.Cast<Transform>().Count());
	}

	[Fact]
	public void StarsComeFromCompletionAndStarCountAndBadgeFromHardestDifficulty()
	{
		Scene scene = Start("NewestUnlockedLevel=Level4", "Score_Level1=900", "Stars_Level1=3", "Completed_Level1_Easy=1", "Completed_Level1_Hard=1",
			"Stars_Level2=2", "Completed_Level2_Normal=1", "Stars_Level3=2", "Completed_Level4_Easy=1");
		Assert.Contains("stars: Star1Active Star2Inactive Star3Inactive\nbadge: BadgeEasy", Run(scene, "levels"));
		Assert.Contains("stars: Star1Inactive Star2Active Star3Inactive\nbadge: none", Run(scene, "prev"));
		Assert.Contains("stars: Star1Active Star2Active Star3Inactive\nbadge: BadgeNormal", Run(scene, "prev"));
		Assert.Contains("score 900\nstars: Star1Active Star2Active Star3Active\nbadge: BadgeHard", Run(scene, "prev"));
	}

	[Fact]
	public void SlidingMovesFocusAndTilesAndStopsAtTheLastLevel()
	{
		Scene scene = Start("NewestUnlockedLevel=Level10");
		Assert.Contains("prev shown, next hidden", Run(scene, "levels", "next"));
		Assert.StartsWith("Level10", scene.Print());

		string menu = Run(scene, "prev");
		Assert.StartsWith("Level9: Steel Fortress, score 0", menu);
		Assert.Contains("Level7 x=-600 scale=0.6 alpha=0.15\n  tile Level8 x=-300 scale=0.85 alpha=0.4\n  tile Level9 x=0 scale=1.5 alpha=1 hover\n  tile Level10 x=300", menu);
	}

	[Fact]
	public void SetHoverGivesAndTakesTheFocusedTilesHoverLook()
	{
		Scene scene = Start();
		Assert.DoesNotContain("hover", Run(scene, "levels", "hover off"));
		Assert.False(scene.levels.Selected);
		Assert.Contains("tile Level1 x=0 scale=1.5 alpha=1 hover", Run(scene, "hover on"));
		Assert.True(scene.levels.Selected);
	}

	[Fact]
	public void OpeningHangarHoversEquippedWeaponAndReopeningKeepsThePage()
	{
		Scene scene = Start("PlayerMoney=3000", "Bought_GATLING=1", "Weapon_MAIN=GATLING");
		Assert.StartsWith("money 3000, MAIN page 2 of 4, hovered: Gatling Gun 1500", Run(scene, "hangar"));
		Assert.True(scene.hangar.hangarOnContinue.gameObject.activeSelf);

		string menu = Run(scene, "right", "levels", "hangar");
		Assert.StartsWith("money 3000, MAIN page 3 of 4, hovered: Laser", menu);
		Assert.Single(scene.Items(), i => i.buyButton.gameObject.activeSelf);
	}

	[Fact]
	public void BrowsingWrapsAndCentresTheHoveredItem()
	{
		Scene scene = Start();
		string menu = Run(scene, "hangar", "left");
		Assert.StartsWith("money 0, MAIN page 4 of 4, hovered: Plasma Cannon 9000", menu);
		Assert.Contains("PLASMA x=0 scale=1.5 price hidden alpha=0.5 [BUY]", menu);
		Assert.Contains("MAIN page 1 of 4, hovered: Cannon", Run(scene, "right"));
	}

	[Fact]
	public void LoadoutButtonsSwitchSlotTypeOnlyWhenItDiffers()
	{
		Scene scene = Start();
		Assert.Contains("SECONDARY page 1 of 3, hovered: Rockets", Run(scene, "hangar", "slot SECONDARY"));
		Assert.Contains("Sound played: LoadoutSECONDARY", _log.ToString());

		Run(scene, "slot SECONDARY");
		Assert.Single(_log.ToString().Split("Sound played").Skip(1));

		scene.loadoutButtons["MAIN"].SendMessage("OnSelect", true);
		Assert.Equal(WeaponSlot.SlotType.MAIN, scene.hangar.CurrentMenuSlotType);
		Assert.Contains("SECONDARY page 3 of 3, hovered: Mines", Run(scene, "select 3 SECONDARY"));
		scene.hangar.SetWeaponSlotType(WeaponSlot.SlotType.MAIN);
		Assert.Equal(0, scene.hangar.Page);
	}

	[Fact]
	public void PricesHideForOwnedOrLockedWeaponsAndDimWhenUnaffordable()
	{
		Scene scene = Start("PlayerMoney=2500", "Bought_GATLING=1", "Weapon_MAIN=GATLING");
		string menu = Run(scene, "hangar");
		Assert.Contains("CANNON x=-250 scale=0.8 price hidden alpha=1\n", menu);
		Assert.Contains("LASER x=250 scale=0.8 price 4000 alpha=0.5\n", menu);
		Assert.Contains("PLASMA x=500 scale=0.8 price hidden alpha=0.5\n", menu);
		menu = Run(scene, "slot SECONDARY");
		Assert.Contains("HOMING x=250 scale=0.8 price 2500 alpha=1\n", menu);
		Assert.Contains("MINES x=500 scale=0.8 price hidden alpha=0.5\n", menu);
	}

	[Fact]
	public void BuyingSpendsTheExactBalanceAndTooLittleMoneyChangesNothing()
	{
		Scene scene = Start("PlayerMoney=1500", "NewestUnlockedLevel=Level2");
		string menu = Run(scene, "hangar", "right", "click");
		Assert.StartsWith("money 0, MAIN page 2 of 4", menu);
		Assert.Contains("GATLING x=0 scale=1.5 price hidden alpha=1 [EQUIPPED]", menu);
		Assert.Contains("Analytics: BUY_GATLING LEVEL=Level2", _log.ToString());

		Assert.Contains("HOMING x=0 scale=1.5 price 2500 alpha=0.5 [BUY]", Run(scene, "slot SECONDARY", "right", "click"));
		Assert.False(PersistentGameStateManager.Instance.IsWeaponBought("HOMING"));
	}

	[Fact]
	public void EquippingReplacesThePlayersWeaponAndIsKeptAfterRestart()
	{
		Scene scene = Start("Bought_GATLING=1");
		Run(scene, "hangar", "right", "click");
		Assert.Equal(new[] { "GATLING(Clone)" }, scene.player.transform.Cast<Transform>().Select(t => t.gameObject.name));
		Run(scene, "left", "click");
		Assert.Equal(new[] { "CANNON(Clone)" }, scene.player.transform.Cast<Transform>().Select(t => t.gameObject.name));

		Assert.Contains("CANNON x=0 scale=1.5 price hidden alpha=1 [EQUIPPED]", Run(new Scene(), "hangar"));
	}

	[Fact]
	public void SelectCurrentSelectsAndHoversTheCurrentSlot()
	{
		Scene scene = Start();
		Run(scene, "hangar", "slot SECONDARY");
		scene.hangar.slots[1].InitHover(false);
		Assert.Contains("ROCKETS x=0 scale=1.5 price hidden alpha=1 [EQUIPPED]", Run(scene, "current"));
		Assert.Equal("SECONDARY", UICamera.selectedObject.name);
		Assert.Same(UICamera.selectedObject, UICamera.hoveredObject);
	}

	[Fact]
	public void StartingSignsInAndSyncsCompletedAchievements()
	{
		Start("CompletedAchievements=FIRST_WIN,ACE");
		Assert.Contains("Achievements synced: 2", _log.ToString());
	}
}
