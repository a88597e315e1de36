using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One kill-feed line: the killer, the weapon's icon (if any) and the victim, each name in its colour.
/// </summary>
public class KillFeedItem : MonoBehaviour
{
	public TextMeshProUGUI killerText;

	public Image iconImage;

	public TextMeshProUGUI victimText;

	public void AddItem(string killer, string victim, Sprite icon, Color killerColor, Color victimColor)
	{
		killerText.text = killer;
		killerText.color = killerColor;
		iconImage.sprite = icon;
		iconImage.enabled = icon;
		victimText.text = victim;
		victimText.color = victimColor;
	}
}
