using UnityEngine;

/// <summary>
/// The hovered shop item's button: buys its weapon when not bought yet, else equips it.
/// </summary>
public class BuyButtonPC : MonoBehaviour
{
	private const string BUY_TEXT = "BUY";
	private const string EQUIP_TEXT = "EQUIP";
	private const string EQUIPPED_TEXT = "EQUIPPED";

	private ShopItem _item;
	private UILabel _label;
	private NewHangarController _hangar;

	/// <summary>
	/// The button is a child of its item, which lies in a slot row under the hangar.
	/// </summary>
	public void Init()
	{
		_item = transform.parent.GetComponent<ShopItem>();
		_label = GetComponent<UILabel>();
		_hangar = _item.transform.parent.parent.GetComponent<NewHangarController>();
	}

	public void ChangeState()
	{
		if (!PersistentGameStateManager.Instance.IsWeaponBought(_item.Def.WeapoinId))
			_label.text = BUY_TEXT;
		else if (PersistentGameStateManager.Instance.GetCurrentWeaponId(_item.Def.slotType) == _item.Def.WeapoinId)
			_label.text = EQUIPPED_TEXT;
		else
			_label.text = EQUIP_TEXT;
	}

	void OnClick()
	{
		if (PersistentGameStateManager.Instance.IsWeaponBought(_item.Def.WeapoinId))
			_hangar.EquipWeapon();
		else
			_hangar.BuyWeapon();
	}
}
