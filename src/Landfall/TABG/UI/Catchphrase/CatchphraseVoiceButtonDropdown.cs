using UnityEngine;

namespace Landfall.TABG.UI.Catchphrase;

/// <summary>
/// The list of voices under the voice button; the first opening fills it with one cell a voice.
/// </summary>
public class CatchphraseVoiceButtonDropdown : MonoBehaviour
{
	public CatchPhraseUI ui;

	public GameObject list;

	public CatchphraseVoiceCell cellTemplate;

	private bool filled;

	public void Toggle()
	{
		if (list.activeSelf)
		{
			Close();
			return;
		}
		if (!filled)
		{
			filled = true;
			foreach (CatchPhraseVoice voice in ui.voices)
			{
				CatchphraseVoiceCell cell = Object.Instantiate(cellTemplate, list.transform.position, Quaternion.identity, list.transform);
				cell.dropdown = this;
				cell.ui = ui;
				cell.Setup(voice);
			}
		}
		list.SetActive(true);
	}

	public void Close()
	{
		list.SetActive(false);
	}
}
