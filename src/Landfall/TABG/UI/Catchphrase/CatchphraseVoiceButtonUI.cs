/*
 * Shows the current catch-phrase voice as a button with its icon and name. Hovering turns on a
 * highlight image, leaving turns it off, and clicking toggles the linked dropdown.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Landfall.TABG.UI.Catchphrase;

public class CatchphraseVoiceButtonUI : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler, IPointerClickHandler
{
	[SerializeField]
	private Image m_voiceIcon;

	[SerializeField]
	private Image m_selectionImage;

	[SerializeField]
	private TextMeshProUGUI m_voiceText;

	public CatchphraseVoiceButtonDropdown dropdown;

	public void Select(CatchPhraseVoice voice)
	{
		// The Sprite converts to bool through Unity's object check, so the icon image is hidden
		// when the voice has no icon.
		m_voiceIcon.enabled = voice.Icon;
		m_voiceIcon.sprite = voice.Icon;
		m_voiceText.text = voice.DisplayName;
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		m_selectionImage.enabled = true;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		m_selectionImage.enabled = false;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		dropdown.Toggle();
	}
}
