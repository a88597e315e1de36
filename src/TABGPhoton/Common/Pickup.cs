/*
 * Defines only the equipment slots 0 to 2 that index the inventory's weapons.
 */
using UnityEngine;

namespace TABGPhoton.Common;

public class Pickup : MonoBehaviour
{
	public enum EquipSlots
	{
		WeaponSlot01,
		WeaponSlot02,
		WeaponSlot03
	}
}
