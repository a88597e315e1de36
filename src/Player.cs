/*
 * Awake makes the newest player localPlayer; Update calls JTools.RainbowUpdate each frame while
 * JTools.rainbow is set.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public static Player localPlayer;

	public Rigidbody m_hip;

	public Rigidbody m_head;

	public PlayerInventory m_inventory;

	private void Awake()
	{
		localPlayer = this;
	}

	private void Update()
	{
		if (JTools.rainbow)
		{
			JTools.RainbowUpdate();
		}
	}
}
