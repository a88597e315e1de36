using UnityEngine;

/// <summary>
/// Instance is the one T in the scene.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
	public static T Instance => Object.FindObjectOfType<T>();
}
