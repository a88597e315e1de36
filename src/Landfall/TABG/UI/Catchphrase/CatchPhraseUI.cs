/*
 * Keeps the voices and the chosen one; SelectVoice stores the voice and passes it to the button,
 * and PlayOneshot plays a clip.
 */
using UnityEngine;

namespace Landfall.TABG.UI.Catchphrase;

public class CatchPhraseUI : MonoBehaviour
{
	public CatchPhraseVoice[] voices;

	public AudioSource audioSource;

	public CatchphraseVoiceButtonUI voiceButton;

	public CatchPhraseVoice selectedVoice;

	public void PlayOneshot(AudioClip clip)
	{
		audioSource.PlayOneShot(clip);
	}

	public void SelectVoice(CatchPhraseVoice voice)
	{
		selectedVoice = voice;
		voiceButton.Select(voice);
	}
}
