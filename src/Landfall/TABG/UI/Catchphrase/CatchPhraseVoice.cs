/*
 * A voice: its display name, an optional icon and one clip per word.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Landfall.TABG.UI.Catchphrase;

public class CatchPhraseVoice
{
	public Sprite Icon;

	public string DisplayName;

	public Dictionary<string, AudioClip> AllWords = new Dictionary<string, AudioClip>();
}
