using TABGPhoton.Common;
using UnityEngine;

public class PlayerInventory : MonoBehaviour
{
	/// <summary>
	/// One weapon a slot, indexed by Pickup.EquipSlots; null for an empty slot.
	/// </summary>
	public Weapon[] weapons = new Weapon[3];

	/// <summary>
	/// Throws for an empty slot.
	/// </summary>
	public void SetWeaponAmmo(Pickup.EquipSlots slot, bool isMain, int ammo)
	{
		weapons[(int)slot].ammo = ammo;
	}
}
