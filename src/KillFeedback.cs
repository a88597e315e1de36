/*
 * Shows the latest kill message by overwriting its text, keeping no history.
 */
using TMPro;
using UnityEngine;

public class KillFeedback : MonoBehaviour
{
	public TextMeshProUGUI text;

	public void AddRekt(string rekt)
	{
		text.text = rekt;
	}
}
