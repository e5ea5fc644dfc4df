/*
 * Loadout button that, on release or on selection, switches the hangar menu to this button's slot
 * type, shows the menu and plays a sound. It does nothing if the menu already shows that type.
 */
using UnityEngine;

public class NewWeaponSlotLoadoutButton : MonoBehaviour {
	
	public GameObject weaponSelectMenu;	
	public WeaponSlot.SlotType slotType;
	
	private NewHangarController _weaponSelectController;
	private UIPlaySound _uiPlaySound;
	
	void Awake(){
		Init();
	}
	
	/// <summary>
	/// Guarded so that OnPress can run it before Awake without looking up the components twice.
	/// </summary>
	protected void Init(){
		if(!_weaponSelectController){
			_weaponSelectController = weaponSelectMenu.GetComponent<NewHangarController>();
			_uiPlaySound = GetComponent<UIPlaySound>();		
		}
	}

	void OnPress (bool isPressed)
	{
		Init();
		
		if(!isPressed && _weaponSelectController.CurrentMenuSlotType != slotType){
			_weaponSelectController.ChangeWeaponSlotType(slotType);
			weaponSelectMenu.SetActive(true);
			_uiPlaySound.Play();
		}	
	}

	void OnSelect(bool isSelected){
		if(isSelected){
			OnPress(false);	
		}
	}
}
