using UnityEngine;

/// <summary>
/// The player's vehicle: one weapon mounted for each slot type.
/// </summary>
public class AxisController : MonoBehaviour
{
	private readonly GameObject[] _weapons = new GameObject[2];

	public void changeWeapon(WeaponSlot.SlotType slot, GameObject weaponPrefab)
	{
		if (_weapons[(int)slot])
			Destroy(_weapons[(int)slot]);
		_weapons[(int)slot] = (GameObject)Instantiate(weaponPrefab, Vector3.zero, Quaternion.identity);
		_weapons[(int)slot].transform.parent = transform;
	}
}
