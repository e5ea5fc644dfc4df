/*
 * Drives the hangar weapon menu. It keeps one list of weapon definitions for the active slot type
 * and an index (_page) into that list, and each HangarWeaponSlot shows tiles for the list. When
 * the menu opens, it targets the MAIN slot and puts the index on the equipped weapon. Paging,
 * changing the slot type and direct selection each clear the highlight at the old index before
 * moving it and highlighting the new one. Equipping and buying go through the persistent game
 * state, and a purchase is equipped right after it is paid for.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewHangarController : MonoBehaviour
{
	public List<HangarWeaponSlot> slots;
	public UILabel playerMoneyLabel;
	public ShowOnHangarContinue hangarOnContinue;
	public HoveredItem hovered;
	public GameObject content;

	/// <summary>
	/// Indexes the current list at _page, so the list must already be loaded.
	/// </summary>
	public WeaponConfig.Definition CurrentWeaponInMenu {get{return _currentWeapons[_page];}}
	public WeaponSlot.SlotType CurrentMenuSlotType {get{ return _currentWeaponSlotType; }}
	/// <summary>
	/// Page and WeaponsInListNumber run Init if the list is not loaded yet, so other components can
	/// query them before OnEnable.
	/// </summary>
	public int Page{ get{ if (_currentWeapons == null) Init(); return _page; } }
	public int WeaponsInListNumber {get{ if (_currentWeapons == null) Init(); return _currentWeapons.Count;}}
	private const string OWNED_TAG = "OWNED";
	
	private WeaponSlot.SlotType _currentWeaponSlotType;
	private HangarWeaponSlot _currentSlot;
	private List<WeaponConfig.Definition> _currentWeapons;
	private bool retrieveState;
	private HangarWeaponSlot _lastSlot;
	private WeaponSlot.SlotType _lastWeaponSlotType;
	
	private int _lastPage;
	private int _page;
	private GameObject _player;
	
	private bool _initialized;

	/// <summary>
	/// On the first enable it finds the player and does the full setup; later enables only reset
	/// every slot's hover state and highlight the current index again.
	/// </summary>
	void OnEnable () {
		hangarOnContinue.Init();
		if (!_initialized){
			_player = GameObject.FindGameObjectWithTag("Player");
			Init();
			_initialized = true;
		}
		else {
			foreach (HangarWeaponSlot slot in slots)
				slot.InitHover(false);

			InitMenuContent();
		}
	}

	/// <summary>
	/// Points both the NGUI hovered and selected objects at the active slot so that input starts
	/// there.
	/// </summary>
	public void SelectCurrent(){
		UICamera.hoveredObject = _currentSlot.gameObject;
		UICamera.selectedObject = _currentSlot.gameObject;
		_currentSlot.OnSelect(true);
	}
	
	private void Init(){
		SetCurrentSlot(WeaponSlot.SlotType.MAIN);
		
		_currentWeapons = GameStateManager.Instance.weaponConfiguration.
					GetDefinitionsBySlot (_currentWeaponSlotType);
		
		// Starts on the equipped weapon rather than on the first entry.
		_page = CalculateCurrentPage();
		playerMoneyLabel.text = PersistentGameStateManager.Instance.PlayerMoney.ToString();
		hovered.Init();
		InitTiles();
		InitMenuContent();
	}
	
	private void InitTiles(){
		foreach(HangarWeaponSlot slot in slots){
			slot.InitTiles(this);
		}	
	}
	
	private void SetCurrentSlot(WeaponSlot.SlotType slotType){
		_currentWeaponSlotType = slotType;
		_currentSlot = slots.Find(delegate(HangarWeaponSlot x) {
					return x.slotType == slotType;
				});
	}
	
	public void SetWeaponSlotType(WeaponSlot.SlotType weaponSlotType){
		SetCurrentSlot(weaponSlotType);
		_currentWeapons = GameStateManager.Instance.weaponConfiguration.
					GetDefinitionsBySlot (weaponSlotType);
		_page = CalculateCurrentPage();
	}
	
	public void ChangeWeaponSlotType(WeaponSlot.SlotType weaponSlotType){
		
		// Clears the highlight in the old slot at the old index before the slot and the list are
		// replaced.
		_currentSlot.SetOffHoverAt(_page);
		
		SetCurrentSlot(weaponSlotType);
		_currentWeapons = GameStateManager.Instance.weaponConfiguration.
					GetDefinitionsBySlot (weaponSlotType);
		
		_page = CalculateCurrentPage();
					
		InitMenuContent();
	}
	
	/// <summary>
	/// Counts entries until it reaches the one whose id matches the weapon saved for this slot
	/// type. If the equipped weapon is third in the list, the loop counts two and returns 2.
	/// </summary>
	private int CalculateCurrentPage(){
		int i = 0;
		foreach(WeaponConfig.Definition def in _currentWeapons){
			if(PersistentGameStateManager.Instance.
						GetCurrentWeaponId(_currentWeaponSlotType) != def.WeapoinId){
							i++;
			}
			else{
				break;	
			}
		}
		return i;
	}
	
	private void InitMenuContent(){
		HoverItem();
	}
	
	public void slidePageNext(){
		Slide(true);
	}
	
	public void slidePagePrev(){
		Slide(false);
	}
	
	private void Slide(bool isNext){
		// Paging wraps in both directions: with four weapons, next from index 3 gives 0, and
		// previous from 0 gives 3.
		_currentSlot.SetOffHoverAt(_page);
		
		if(isNext){
			_page++;
			if(_page == _currentWeapons.Count){
				_page = 0;
			}
		}
		else{
			_page--;
			if(_page < 0){
				_page = _currentWeapons.Count - 1;
			}
		}
			
		HoverItem();
	}
	
	private void HoverItem(){
		WeaponConfig.Definition currentDef = _currentWeapons[_page];
		
		_currentSlot.SetOnHoverAt(_page);
		hovered.UpdateState(currentDef);
	}
	
	public void EquipWeapon(){
		// The player is looked up only once, by the "Player" tag, in OnEnable. Without a player,
		// the choice is still saved and the slot is refreshed.
		if(_player != null){
			_player.GetComponent<AxisController>().changeWeapon(_currentWeaponSlotType,_currentWeapons[_page].WeaponPrefab);
		}
		
		PersistentGameStateManager.Instance.SaveWeapon
									(_currentWeaponSlotType, _currentWeapons[_page].WeapoinId);
		
		_currentSlot.Refresh(_page);
	}

	public void BuyWeapon(){
		int price = _currentWeapons[_page].price;
		int playerMoney = PersistentGameStateManager.Instance.PlayerMoney;

		// Example: 100 money and a price of 150 give -50, so nothing is bought or changed.
		if(playerMoney - price < 0){
			return;
		}
		
		playerMoney -= price;
		PersistentGameStateManager.Instance.PlayerMoney = playerMoney;
		PersistentGameStateManager.Instance.SetWeaponBought(_currentWeapons[_page].WeapoinId);
		AnalyticsManager.Instance.LogEvent(_currentWeapons[_page].analyticsEventName,"LEVEL",PersistentGameStateManager.Instance.NewestUnlockedLevelName);
		// Equipping after the purchase both swaps the player's weapon and saves the choice.
		EquipWeapon();
		playerMoneyLabel.text = PersistentGameStateManager.Instance.PlayerMoney.ToString();
	}
	
	/// <summary>
	/// Switching the slot type highlights its equipped weapon first, so that highlight is cleared
	/// before the jump to the given index.
	/// </summary>
	public void Select(int page, WeaponSlot.SlotType slot){
		ChangeWeaponSlotType(slot);
		_currentSlot.SetOffHoverAt(_page);
		_page = page;
		HoverItem();
	}
	
}
