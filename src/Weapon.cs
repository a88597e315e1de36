using UnityEngine;

/// <summary>
/// While its object is active (in hand), a left click shoots from the player's head along its
/// forward, and the hit object goes to the name gun and the delete gun.
/// </summary>
public class Weapon : MonoBehaviour
{
	public int ammo;

	private void Update()
	{
		if (!Input.GetMouseButtonDown(0))
		{
			return;
		}
		Transform head = Player.localPlayer.m_head.transform;
		if (!Physics.Raycast(head.position, head.forward, out RaycastHit hit))
		{
			return;
		}
		GameObject target = hit.collider.gameObject;
		if (JTools.namegun != JTools.NamegunState.DISABLED)
		{
			JTools.getInstance().SendNamegunFeedback(target);
		}
		if (JTools.deleteGun)
		{
			Object.Destroy(target);
		}
	}
}
