using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every weapon of the hangar in shop order, each slot type's first one being its starting weapon.
/// Some need others bought first.
/// </summary>
[Serializable]
public class WeaponConfig
{
	[Serializable]
	public class Definition
	{
		public string WeapoinId;
		public WeaponSlot.SlotType slotType;
		public GameObject WeaponPrefab;
		public int price;
		public string analyticsEventName;
		public string dependencyWeaponName1;
		public string dependencyWeaponName2;

		public Definition(string weaponId, WeaponSlot.SlotType slotType, int price, string dependencyWeaponName1, string dependencyWeaponName2)
		{
			WeapoinId = weaponId;
			this.slotType = slotType;
			this.price = price;
			this.dependencyWeaponName1 = dependencyWeaponName1;
			this.dependencyWeaponName2 = dependencyWeaponName2;
			analyticsEventName = "BUY_" + weaponId;
			// A blank placeholder for the weapon's model.
			WeaponPrefab = new GameObject(weaponId);
		}
	}

	public List<Definition> definitions = new List<Definition>
	{
		new Definition("CANNON", WeaponSlot.SlotType.MAIN, 0, null, null),
		new Definition("GATLING", WeaponSlot.SlotType.MAIN, 1500, null, null),
		new Definition("LASER", WeaponSlot.SlotType.MAIN, 4000, "GATLING", null),
		new Definition("PLASMA", WeaponSlot.SlotType.MAIN, 9000, "GATLING", "LASER"),
		new Definition("ROCKETS", WeaponSlot.SlotType.SECONDARY, 0, null, null),
		new Definition("HOMING", WeaponSlot.SlotType.SECONDARY, 2500, null, null),
		new Definition("MINES", WeaponSlot.SlotType.SECONDARY, 5000, "HOMING", null)
	};

	public List<Definition> GetDefinitionsBySlot(WeaponSlot.SlotType slot)
	{
		return definitions.FindAll(delegate(Definition x) { return x.slotType == slot; });
	}
}
