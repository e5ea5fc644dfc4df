using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of shop items, one for each weapon of its slot type; the hovered item slides to the
/// centre.
/// </summary>
public class HangarWeaponSlot : MonoBehaviour
{
	public WeaponSlot.SlotType slotType;
	public GameObject itemPrefab;
	public float itemSpacing = 250f;

	private readonly List<ShopItem> _items = new List<ShopItem>();
	private NewHangarController _controller;

	public void InitTiles(NewHangarController controller)
	{
		_controller = controller;
		List<WeaponConfig.Definition> defs = GameStateManager.Instance.weaponConfiguration.GetDefinitionsBySlot(slotType);
		for (int i = 0; i < defs.Count; i++)
		{
			GameObject itemObj = (GameObject)Instantiate(itemPrefab, new Vector3(i * itemSpacing, 0f), Quaternion.identity);
			itemObj.transform.parent = transform;
			ShopItem item = itemObj.GetComponent<ShopItem>();
			item.Def = defs[i];
			item.Init();
			item.InitBuy();
			item.InitHover(false);
			_items.Add(item);
		}
	}

	public void InitHover(bool isHover)
	{
		foreach (ShopItem item in _items)
			item.InitHover(isHover);
	}

	public void SetOnHoverAt(int page)
	{
		Vector3 offset = new Vector3(-_items[page].transform.localPosition.x, 0f);
		for (int i = 0; i < _items.Count; i++)
			_items[i].Slide(offset, i == page);
	}

	public void SetOffHoverAt(int page)
	{
		_items[page].Slide(Vector3.zero, false);
	}

	public void Refresh(int page)
	{
		foreach (ShopItem item in _items)
			item.CheckPrices();
		_items[page].CheckBuy();
	}

	public void OnSelect(bool isSelected)
	{
		if (isSelected)
			SetOnHoverAt(_controller.Page);
	}
}
