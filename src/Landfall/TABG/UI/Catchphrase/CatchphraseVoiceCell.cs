/*
 * Shows one catch-phrase voice as an entry in a dropdown. Setup stores the voice, activates the
 * cell and fills in its icon and name. Hovering plays a random word of that voice as a preview,
 * until TurnOffHover stops previews for this cell. Clicking closes the dropdown and passes the
 * voice to the catch-phrase UI.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Landfall.TABG.UI.Catchphrase;

public class CatchphraseVoiceCell : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler, IPointerClickHandler
{
	public CatchphraseVoiceButtonDropdown dropdown;

	public CatchPhraseUI ui;

	public TextMeshProUGUI nameText;

	public Image icon;

	public Image selectedImage;

	private CatchPhraseVoice voice;

	private bool playPreviewSound = true;

	public GameObject Setup(CatchPhraseVoice voice)
	{
		this.voice = voice;
		gameObject.SetActive(true);
		// The Sprite converts to bool through Unity's object check, so a voice without an icon
		// hides the image.
		icon.enabled = voice.Icon;
		icon.sprite = voice.Icon;
		nameText.text = voice.DisplayName;
		return gameObject;
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		if (playPreviewSound)
		{
			// The integer Random.Range excludes its maximum, so the index runs from 0 to Count -
			// 1; an empty AllWords makes ElementAt throw.
			ui.PlayOneshot(voice.AllWords.ElementAt(Random.Range(0, voice.AllWords.Count)).Value);
		}
		selectedImage.enabled = true;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		selectedImage.enabled = false;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		dropdown.Close();
		ui.SelectVoice(voice);
	}

	public void TurnOffHover()
	{
		// Only hover previews stop; the highlight image still shows on hover.
		playPreviewSound = false;
	}
}
