using UnityEngine;

/// <summary>
/// The panel of the hovered weapon; the names "Name" and "Price" must match its children.
/// </summary>
public class HoveredItem : MonoBehaviour
{
	private UILabel _name;
	private UILabel _price;

	public void Init()
	{
		_name = transform.Find("Name").gameObject.GetComponent<UILabel>();
		_price = transform.Find("Price").gameObject.GetComponent<UILabel>();
	}

	public void UpdateState(WeaponConfig.Definition def)
	{
		_name.text = PersistentManager<LocalizationManager>.Instance.GetLocalizedText(def.WeapoinId);
		_price.text = def.price.ToString();
	}
}
