// The engine's part: builds the objects that the game's scene and prefabs would hold, wires their
// public fields as the inspector would, delivers the commands as the engine's input would and
// prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class Scene
{
	public readonly GameObject levelMenu = new GameObject("LevelMenu");
	public readonly GameObject hangarMenu = new GameObject("Hangar");
	public readonly GameObject player = new GameObject("Player");
	public readonly LevelListControllerPC levels;
	public readonly NewHangarController hangar;
	public readonly Dictionary<string, GameObject> loadoutButtons = new Dictionary<string, GameObject>();

	public Scene()
	{
		player.tag = "Player";
		player.AddComponent<AxisController>();

		levelMenu.SetActive(false);
		levels = levelMenu.AddComponent<LevelListControllerPC>();
		levels.star1Active = Add<UISprite>("Star1Active", levelMenu);
		levels.star1Inactive = Add<UISprite>("Star1Inactive", levelMenu);
		levels.star2Active = Add<UISprite>("Star2Active", levelMenu);
		levels.star2Inactive = Add<UISprite>("Star2Inactive", levelMenu);
		levels.star3Active = Add<UISprite>("Star3Active", levelMenu);
		levels.star3Inactive = Add<UISprite>("Star3Inactive", levelMenu);
		levels.difficultyIcon = Add<UISprite>("Badge", levelMenu);
		levels.levelScore = Add<UILabel>("Score", levelMenu);
		levels.levelTitle = Add<UILabel>("Title", levelMenu);
		levels.buttonNext = Add<UISprite>("Next", levelMenu).gameObject;
		levels.buttonPrev = Add<UISprite>("Prev", levelMenu).gameObject;
		levels.levelsRoot = Add<UIWidget>("Levels", levelMenu).transform;
		levels.levelPrefab = new GameObject("LevelTile");
		levels.levelPrefab.AddComponent<UISprite>();
		levels.levelPrefab.AddComponent<MenuLevel>().hoverLook = Add<UISprite>("Hover", levels.levelPrefab).gameObject;

		hangarMenu.SetActive(false);
		hangar = hangarMenu.AddComponent<NewHangarController>();
		hangar.playerMoneyLabel = Add<UILabel>("Money", hangarMenu);
		hangar.hangarOnContinue = Add<ShowOnHangarContinue>("Continue", hangarMenu);
		hangar.hangarOnContinue.gameObject.SetActive(false);
		hangar.hovered = Add<HoveredItem>("Hovered", hangarMenu);
		Add<UILabel>("Name", hangar.hovered.gameObject);
		Add<UILabel>("Price", hangar.hovered.gameObject);
		GameObject item = new GameObject("ShopItem");
		ShopItem shopItem = item.AddComponent<ShopItem>();
		shopItem.hoverDepth = 5;
		Add<UISprite>("WeaponTexture", item);
		Add<UILabel>("Price", item);
		Add<UISprite>("Currency", item);
		shopItem.buyButton = Add<BuyButtonPC>("BuyButton", item);
		shopItem.buyButton.gameObject.AddComponent<UILabel>();
		foreach (WeaponSlot.SlotType type in Enum.GetValues(typeof(WeaponSlot.SlotType)))
		{
			HangarWeaponSlot slot = Add<HangarWeaponSlot>(type.ToString(), hangarMenu);
			slot.slotType = type;
			slot.itemPrefab = item;
			hangar.slots.Add(slot);

			GameObject button = new GameObject("Loadout" + type);
			button.SetActive(false);
			button.AddComponent<UIPlaySound>();
			NewWeaponSlotLoadoutButton loadout = button.AddComponent<NewWeaponSlotLoadoutButton>();
			loadout.weaponSelectMenu = hangarMenu;
			loadout.slotType = type;
			button.SetActive(true);
			loadoutButtons[type.ToString()] = button;
		}

		new GameObject("GameCenter").AddComponent<GameCenterController>().gameObject.SendMessage("Start", null);
	}

	private static T Add<T>(string name, GameObject parent) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	public void Run(string line)
	{
		string[] w = line.Split(' ');
		bool levelsOpen = levelMenu.activeSelf, hangarOpen = hangarMenu.activeSelf;
		switch (w[0])
		{
			case "levels": Open(levelMenu); break;
			case "hangar": Open(hangarMenu); break;
			case "next" when levelsOpen: levels.slidePageNext(); break;
			case "prev" when levelsOpen: levels.slidePagePrev(); break;
			case "hover" when levelsOpen: levels.SetHover(w[1] == "on"); break;
			case "right" when hangarOpen: hangar.slidePageNext(); break;
			case "left" when hangarOpen: hangar.slidePagePrev(); break;
			case "slot" when hangarOpen:
				loadoutButtons[w[1]].SendMessage("OnPress", true);
				loadoutButtons[w[1]].SendMessage("OnPress", false);
				break;
			case "click" when hangarOpen: HoveredItem().buyButton.gameObject.SendMessage("OnClick", null); break;
			case "select" when hangarOpen: hangar.Select(int.Parse(w[1]) - 1, Enum.Parse<WeaponSlot.SlotType>(w[2])); break;
			case "current" when hangarOpen: hangar.SelectCurrent(); break;
			default: Console.WriteLine("Unknown here: " + line); break;
		}
	}

	private void Open(GameObject menu)
	{
		levelMenu.SetActive(false);
		hangarMenu.SetActive(false);
		menu.SetActive(true);
	}

	public List<ShopItem> Items()
	{
		return hangar.slots.Find(s => s.slotType == hangar.CurrentMenuSlotType).transform.Cast<Transform>().Select(t => t.GetComponent<ShopItem>()).ToList();
	}

	public ShopItem HoveredItem()
	{
		return Items().Find(i => i.buyButton.gameObject.activeSelf);
	}

	private static string Shown(GameObject go)
	{
		return go.activeSelf ? "shown" : "hidden";
	}

	private static string Text(Component parent, string child)
	{
		return parent.transform.Find(child).GetComponent<UILabel>().text;
	}

	public string Print()
	{
		StringBuilder sb = new StringBuilder();
		if (levelMenu.activeSelf)
		{
			sb.AppendFormat("{0}: {1}, score {2}\nstars:", levels.CurrentShowedLevel.level, levels.levelTitle.text, levels.levelScore.text);
			foreach (UISprite star in new[] { levels.star1Active, levels.star1Inactive, levels.star2Active, levels.star2Inactive, levels.star3Active, levels.star3Inactive })
				if (star.enabled)
					sb.Append(" " + star.gameObject.name);
			sb.AppendFormat("\nbadge: {0}, prev {1}, next {2}\n", levels.difficultyIcon.enabled ? levels.difficultyIcon.spriteName : "none", Shown(levels.buttonPrev), Shown(levels.buttonNext));
			foreach (Transform tile in levels.levelsRoot)
				if (tile.GetComponent<UISprite>().alpha > 0f)
					sb.AppendFormat("  tile {0} x={1} scale={2} alpha={3}{4}\n", tile.GetComponent<MenuLevel>().levelName, tile.localPosition.x, tile.localScale.x, tile.GetComponent<UISprite>().alpha, tile.Find("Hover").gameObject.activeSelf ? " hover" : "");
		}
		if (hangarMenu.activeSelf)
		{
			sb.AppendFormat("money {0}, {1} page {2} of {3}, hovered: {4} {5}\n", hangar.playerMoneyLabel.text, hangar.CurrentMenuSlotType, hangar.Page + 1, hangar.WeaponsInListNumber,
				Text(hangar.hovered, "Name"), Text(hangar.hovered, "Price"));
			foreach (ShopItem item in Items())
				sb.AppendFormat("  {0} x={1} scale={2} price {3} alpha={4}{5}\n", item.Def.WeapoinId, item.transform.localPosition.x, item.transform.localScale.x,
					item.transform.Find("Price").gameObject.activeSelf ? Text(item, "Price") : "hidden", item.WeaponSprite.alpha, item.buyButton.gameObject.activeSelf ? " [" + Text(item, "BuyButton") + "]" : "");
		}
		return sb.ToString();
	}
}
