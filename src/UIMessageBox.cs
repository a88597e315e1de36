using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Shows the queued messages one after another, each for secondsPerMessage.
/// </summary>
public class UIMessageBox : MonoBehaviour
{
	public TextMeshProUGUI text;

	public float secondsPerMessage = 3f;

	private readonly Queue<string> messages = new Queue<string>();

	private float shownUntil;

	public void QueueMessage(string msg)
	{
		messages.Enqueue(msg);
	}

	private void Update()
	{
		if (Time.time < shownUntil)
		{
			return;
		}
		text.text = "";
		if (messages.Count > 0)
		{
			text.text = messages.Dequeue();
			shownUntil = Time.time + secondsPerMessage;
		}
	}
}
