/*
 * Builds a small test world, a player with two weapons, three cube props and a canvas with a
 * message box, kill feedback, kill feed and voice picker, then drives it from standard input a
 * line at a time. Step hands a line starting with / to Input, which may call Point, and any other
 * non-empty line to JTools.HandleCommand. It then runs one frame and reports new root objects,
 * destroyed objects and the State entries that changed. State reads the static fields that Build
 * fills, so Build must run before Step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Landfall.TABG.UI.Catchphrase;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds what a level's scene would hold, reads typed lines (a plain line is a
/// console command, a line that starts with / is input), runs a frame after each and prints what
/// a player would see that changed.
/// </summary>
public static class Level
{
	public static CatchPhraseUI catchPhraseUI;

	private static TMP_Text messageText;

	private static TMP_Text feedbackText;

	private static KillFeedItem killFeed;

	/// <summary>
	/// Kept while Build wires them into the button's private fields, so State can read what the
	/// button shows.
	/// </summary>
	private static Image voiceIcon;

	private static Image voiceHighlight;

	private static TMP_Text voiceText;

	private static CatchphraseVoiceButtonDropdown dropdown;

	/// <summary>
	/// Last reported value of each State key; Step prints a key only when it is new or its value
	/// differs, and Build clears it so the next Step prints every key.
	/// </summary>
	private static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

	public static void Main()
	{
		Build();
		// Step on an empty line runs one frame with no input, so the first output lists every
		// State entry.
		Console.Write(Step(""));
		for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
		{
			Console.Write(Step(line));
		}
	}

	public static void Build()
	{
		Engine.Reset();
		shown.Clear();
		Engine.SetScenes("Assets/Scenes/MainMenu.unity", "Assets/Scenes/Island.unity", "Assets/Scenes/TestLevel.unity");
		// Build index 1 is the Island path, so State's scene line starts as Island.
		SceneManager.LoadScene(1);

		GameObject root = new GameObject("Player");
		// AddComponent runs Player's Awake, which makes this Player.localPlayer, read by Input and
		// State.
		Player player = root.AddComponent<Player>();
		player.m_hip = Part<Rigidbody>("Hip", root);
		player.m_hip.gameObject.AddComponent<MeshRenderer>().materials = new[] { new Material() };
		player.m_hip.transform.position = new Vector3(0f, 1f, 0f);
		player.m_head = Part<Rigidbody>("Head", root);
		player.m_head.transform.position = new Vector3(0f, 1.8f, 0f);
		player.m_head.gameObject.AddComponent<SkinnedMeshRenderer>().materials = new[] { new Material() };
		root.AddComponent<Skydiving>();
		player.m_inventory = root.AddComponent<PlayerInventory>();
		// Slot 0 holds a pistol with 12 rounds and slot 1 a rifle with 30; slot 2 stays null, so
		// State shows Pistol 12, Rifle 30, empty.
		player.m_inventory.weapons[0] = Part<Weapon>("Pistol", root);
		player.m_inventory.weapons[0].ammo = 12;
		player.m_inventory.weapons[1] = Part<Weapon>("Rifle", root);
		player.m_inventory.weapons[1].ammo = 30;
		// Only behaviours on active objects get Update, so only the pistol fires on a click.
		player.m_inventory.weapons[1].gameObject.SetActive(false);

		GameObject canvas = new GameObject("Canvas");
		UIMessageBox messageBox = Part<UIMessageBox>("MessageBox", canvas);
		// The same text component goes to the box and to messageText, so State reads what the box
		// shows.
		messageText = messageBox.text = messageBox.gameObject.AddComponent<TextMeshProUGUI>();
		canvas.AddComponent<GlobalCanvasSingleton>().UIMessageBox = messageBox;
		KillFeedback killFeedback = Part<KillFeedback>("KillFeedback", canvas);
		feedbackText = killFeedback.text = killFeedback.gameObject.AddComponent<TextMeshProUGUI>();
		killFeed = Part<KillFeedItem>("KillFeed", canvas);
		killFeed.killerText = Part<TextMeshProUGUI>("Killer", killFeed.gameObject);
		killFeed.iconImage = Part<Image>("Icon", killFeed.gameObject);
		killFeed.victimText = Part<TextMeshProUGUI>("Victim", killFeed.gameObject);

		// Props stand at x 0, 3 and -3, at y 1.8 and z 5; the head is at (0, 1.8, 0) facing +z by
		// default, so an unaimed shot meets the crate 5 units ahead.
		Prop("Crate", null, 0f);
		Prop("Barrel", null, 3f);
		GameObject town = new GameObject("Town");
		Prop("Lamp", Part<Transform>("Street", town), -3f);

		catchPhraseUI = Part<CatchPhraseUI>("CatchPhraseUI", canvas);
		catchPhraseUI.audioSource = catchPhraseUI.gameObject.AddComponent<AudioSource>();
		// Ghost gets a null Icon; each word maps to a clip named from the lower-case voice name,
		// an underscore and the word, such as announcer_hello.
		catchPhraseUI.voices = new[] { Voice("Announcer", true, "hello", "wow", "gg"), Voice("Robot", true, "beep", "boop"), Voice("Ghost", false, "boo") };
		CatchphraseVoiceButtonUI button = catchPhraseUI.voiceButton = Part<CatchphraseVoiceButtonUI>("VoiceButton", catchPhraseUI.gameObject);
		Wire(button, "m_voiceIcon", voiceIcon = Part<Image>("Icon", button.gameObject));
		Wire(button, "m_selectionImage", voiceHighlight = Part<Image>("Highlight", button.gameObject));
		Wire(button, "m_voiceText", voiceText = Part<TextMeshProUGUI>("Text", button.gameObject));
		voiceHighlight.enabled = false;
		dropdown = button.dropdown = Part<CatchphraseVoiceButtonDropdown>("VoiceDropdown", button.gameObject);
		dropdown.ui = catchPhraseUI;
		dropdown.list = Part<Transform>("VoiceList", dropdown.gameObject).gameObject;
		dropdown.list.SetActive(false);
		// The template is deactivated and left out of Cells, so only the dropdown's copies count
		// as cells.
		CatchphraseVoiceCell cell = dropdown.cellTemplate = Part<CatchphraseVoiceCell>("VoiceCell", dropdown.gameObject);
		cell.nameText = Part<TextMeshProUGUI>("Name", cell.gameObject);
		cell.icon = Part<Image>("Icon", cell.gameObject);
		cell.selectedImage = Part<Image>("Selected", cell.gameObject);
		cell.selectedImage.enabled = false;
		cell.gameObject.SetActive(false);
	}

	/// <summary>
	/// Makes a named child of parent and returns its T; GetComponent comes first because every new
	/// object already has a Transform, so Part&lt;Transform&gt; returns that one rather than adding
	/// another.
	/// </summary>
	private static T Part<T>(string name, GameObject parent) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	private static void Prop(string name, Transform parent, float x)
	{
		GameObject prop = GameObject.CreatePrimitive(PrimitiveType.Cube);
		prop.name = name;
		prop.transform.parent = parent;
		prop.transform.position = new Vector3(x, 1.8f, 5f);
	}

	private static CatchPhraseVoice Voice(string name, bool hasIcon, params string[] words)
	{
		return new CatchPhraseVoice
		{
			DisplayName = name,
			Icon = hasIcon ? new Sprite { name = name + " icon" } : null,
			AllWords = words.ToDictionary(word => word, word => new AudioClip { name = name.ToLower() + "_" + word })
		};
	}

	// Sets a serialized private field, as the engine does when it loads a scene.
	private static void Wire(object target, string field, object value)
	{
		// GetField returns null for a field name it does not find, and SetValue then throws
		// NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	/// <summary>
	/// Handles one typed line, runs a frame and returns what changed: the objects made (the root of
	/// each copy) and destroyed, then each changed line of State. The log lines are printed as they are logged.
	/// </summary>
	public static string Step(string line)
	{
		// Live objects before the input, compared after the frame to find the made and destroyed
		// ones.
		HashSet<GameObject> before = new HashSet<GameObject>(Resources.FindObjectsOfTypeAll<GameObject>());
		try
		{
			if (line.StartsWith("/"))
			{
				// words splits on every space and rest is all after the first: /cell Robot click
				// gives words /cell, Robot, click and rest Robot click.
				Input(line.Split(' '), line.Contains(' ') ? line.Substring(line.IndexOf(' ') + 1) : "");
			}
			else if (line != "")
			{
				JTools.HandleCommand(line);
			}
		}
		catch (Exception e)
		{
			// A failing input or command is only logged, so the frame and the report still happen.
			UnityEngine.Debug.Log(e.GetType().Name + ": " + e.Message);
		}
		Engine.RunFrame();
		StringBuilder report = new StringBuilder();
		List<GameObject> made = Resources.FindObjectsOfTypeAll<GameObject>().Where(go => !before.Contains(go)).ToList();
		// Only objects whose parent was not also made are listed, so an instantiated cell prints
		// one line, not one for each child.
		foreach (GameObject go in made.Where(go => !made.Contains(go.transform.parent?.gameObject)))
		{
			report.AppendLine("made: " + go.name + " at " + go.transform.position);
		}
		// A destroyed object stays in the snapshot but tests false, so it is listed here.
		foreach (GameObject go in before.Where(go => !go))
		{
			report.AppendLine("destroyed: " + go.name);
		}
		foreach (KeyValuePair<string, string> entry in State())
		{
			if (!shown.TryGetValue(entry.Key, out string old) || old != entry.Value)
			{
				report.AppendLine(entry.Key + ": " + entry.Value);
			}
			shown[entry.Key] = entry.Value;
		}
		return report.ToString();
	}

	private static void Input(string[] words, string rest)
	{
		switch (words[0])
		{
		case "/key":
			// Parsing ignores case, so /key l gives KeyCode.L; a name that does not parse throws,
			// and Step logs it.
			Engine.PressKey(Enum.Parse<KeyCode>(rest, true));
			break;
		case "/type":
			Engine.TypeText(rest);
			break;
		case "/click":
			Engine.Click(rest);
			break;
		case "/shoot":
			Transform head = Player.localPlayer.m_head.transform;
			// Aims the head at the first live object named rest, case ignored, then presses the
			// left button, which the active weapon reads this frame; First throws if nothing
			// matches.
			head.forward = Resources.FindObjectsOfTypeAll<GameObject>().First(go => go.name.Equals(rest, StringComparison.OrdinalIgnoreCase)).transform.position - head.position;
			Engine.PressMouseButton(0);
			break;
		case "/button":
			Point(catchPhraseUI.voiceButton.gameObject, words[1]);
			break;
		case "/cell":
			Point(Cells().First(cell => cell.nameText.text.Equals(words[1], StringComparison.OrdinalIgnoreCase)).gameObject, words[2]);
			break;
		default:
			throw new ArgumentException("unknown input " + words[0] + "; try /key, /type, /click, /shoot, /button or /cell");
		}
	}

	/// <summary>
	/// Calls the target's handler for the action directly; without one, GetComponent returns null
	/// and the call throws, which Step logs.
	/// </summary>
	private static void Point(GameObject target, string action)
	{
		PointerEventData data = new PointerEventData();
		switch (action)
		{
		case "enter":
			target.GetComponent<IPointerEnterHandler>().OnPointerEnter(data);
			break;
		case "exit":
			target.GetComponent<IPointerExitHandler>().OnPointerExit(data);
			break;
		case "click":
			target.GetComponent<IPointerClickHandler>().OnPointerClick(data);
			break;
		default:
			throw new ArgumentException("unknown pointer action " + action + "; try enter, exit or click");
		}
	}

	public static IEnumerable<CatchphraseVoiceCell> Cells() => Resources.FindObjectsOfTypeAll<CatchphraseVoiceCell>().Where(cell => cell != dropdown.cellTemplate);

	/// <summary>
	/// none when the image is off, the sprite's name when it is on with a sprite, blank when it is
	/// on without one.
	/// </summary>
	private static string Shown(Image image) => image.enabled ? image.sprite?.name ?? "blank" : "none";

	/// <summary>
	/// What a player would see, one line a thing.
	/// </summary>
	public static Dictionary<string, string> State()
	{
		Player player = Player.localPlayer;
		return new Dictionary<string, string>
		{
			["spawn menu"] = string.Join(" | ", Engine.controls),
			["message box"] = messageText.text,
			["kill feedback"] = feedbackText.text,
			["kill feed"] = killFeed.killerText.text + " [" + Shown(killFeed.iconImage) + "] " + killFeed.victimText.text,
			["player colour"] = player.m_hip.GetComponent<MeshRenderer>().materials[0].color.ToString(),
			["gravity"] = Physics.gravity.ToString(),
			["time scale"] = Time.timeScale.ToString(),
			["hip velocity"] = player.m_hip.velocity.ToString(),
			["ammo"] = string.Join(", ", player.m_inventory.weapons.Select(weapon => weapon ? weapon.name + " " + weapon.ammo : "empty")),
			["scene"] = Engine.scene.name,
			["voice button"] = voiceText.text + " [icon " + Shown(voiceIcon) + "] highlight " + (voiceHighlight.enabled ? "on" : "off"),
			["voice list"] = !dropdown.list.activeSelf ? "closed" : "open: " + string.Join(", ", Cells().Select(cell => cell.nameText.text + " [icon " + Shown(cell.icon) + "]" + (cell.selectedImage.enabled ? " highlighted" : "")))
		};
	}
}
