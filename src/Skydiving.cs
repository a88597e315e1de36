/*
 * Launch gives every rigidbody on this object and its children the same velocity.
 */
using UnityEngine;

public class Skydiving : MonoBehaviour
{
	public void Launch(Vector3 velocity)
	{
		foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>())
		{
			body.velocity = velocity;
		}
	}
}
