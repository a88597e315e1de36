/*
 * Runs a text-command console and an on-screen spawn list for the local player. HandleCommand
 * lower-cases a line, splits it on spaces and matches the first word to change colour, gravity,
 * time scale, ammo, scenes and static toggles. A loader fills allExistingGameobjects with every
 * loaded GameObject, or with those holding a component type, keyed by name plus a counter. OnGUI
 * filters those keys into filteredList, pages through them and instantiates a clicked entry at the
 * player's head. A lazily created handler object holds this instance state, and
 * SendNamegunFeedback writes a hit object's name into the same search filter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Landfall.TABG;
using TABGPhoton.Common;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public class JTools : MonoBehaviour
{
	public enum NamegunState
	{
		DISABLED,
		NAME,
		PARENT_NAME,
		ROOT_NAME
	}

	/// <summary>
	/// Every load replaces the whole dictionary, so keys from an earlier load disappear, and their
	/// counter suffixes change.
	/// </summary>
	public Dictionary<string, GameObject> allExistingGameobjects = new Dictionary<string, GameObject>();

	/// <summary>
	/// This is the spawn-list search text; SendNamegunFeedback can overwrite it, and the next OnGUI
	/// then sees a change and refilters.
	/// </summary>
	private string filter;

	/// <summary>
	/// The hue stays within [0, 1) because RainbowUpdate wraps it after every step.
	/// </summary>
	public static float hue;

	public static bool rainbow;

	public static bool toggleSpawn;

	public static JTools instance;

	public bool alwaysShowSpawnList = true;

	public static bool displaySpawnMenu = true;

	public int page;

	/// <summary>
	/// OnGUI is the only place that builds this list, so it holds nothing until the menu has been
	/// drawn once; LateUpdate reads its first entry.
	/// </summary>
	private List<string> filteredList;

	/// <summary>
	/// Every database load sets this so that the next OnGUI rebuilds the filtered list even when
	/// the filter text has not changed.
	/// </summary>
	public bool firstFrame;

	public static bool deleteGun;

	public static NamegunState namegun;

	public static void SendNotif(string msg)
	{
		Singleton<GlobalCanvasSingleton>.Instance.UIMessageBox.QueueMessage(msg);
	}

	/// <summary>
	/// Sets the colour on every material of every MeshRenderer and SkinnedMeshRenderer under the
	/// local player's root. In Unity, reading .materials gives per-renderer material instances, so
	/// shared materials on other objects keep their colour.
	/// </summary>
	public static void SetPlayerColor(Color color)
	{
		foreach (MeshRenderer meshRenderer in Player.localPlayer.transform.root.GetComponentsInChildren<MeshRenderer>())
		{
			for (int j = 0; j < meshRenderer.materials.Length; j++)
			{
				meshRenderer.materials[j].color = color;
			}
		}
		foreach (SkinnedMeshRenderer skinnedMeshRenderer in Player.localPlayer.transform.root.GetComponentsInChildren<SkinnedMeshRenderer>())
		{
			for (int k = 0; k < skinnedMeshRenderer.materials.Length; k++)
			{
				skinnedMeshRenderer.materials[k].color = color;
			}
		}
	}

	/// <summary>
	/// Each call moves the hue by 0.01 and wraps it with modulo, so a full cycle takes 100 calls;
	/// for example, 0.995 becomes 1.005 and then 0.005.
	/// </summary>
	public static void RainbowUpdate()
	{
		hue += 0.01f;
		hue %= 1f;
		SetPlayerColor(Color.HSVToRGB(hue, 0.8f, 0.9f));
	}

	public static void SetGravity(Vector3 gravity)
	{
		Physics.gravity = gravity;
	}

	/// <summary>
	/// The scene is only starting to load when the method logs, so the logged progress is an early
	/// value, not completion.
	/// </summary>
	public static void LoadScene(int sceneNum)
	{
		AsyncOperation operation = SceneManager.LoadSceneAsync(sceneNum);
		Debug.Log(SceneUtility.GetScenePathByBuildIndex(sceneNum));
		Debug.Log(operation);
		Debug.Log(operation.progress);
	}

	/// <summary>
	/// Arguments are parsed with float.Parse or int.Parse and indexed directly, so a missing or
	/// non-numeric argument throws out of this method unless that branch has its own try block.
	/// </summary>
	public static void HandleCommand(string s)
	{
		Debug.Log(s);
		s = s.ToLower();
		string[] array = s.Split(' ');
		// Only load and color are joined with else, but every branch tests array[0] against a
		// different word, so at most one branch runs.
		if (array[0] == "load")
		{
			try
			{
				// Puts an empty Mesh into a new cube and adds a MeshCollider, then clones the cube
				// at the hip, so both the cube and its clone are left in the scene.
				Mesh mesh = new Mesh();
				Debug.Log("Loaded");
				GameObject val = GameObject.CreatePrimitive(PrimitiveType.Cube);
				val.GetComponent<MeshFilter>().mesh = mesh;
				Debug.Log("Created stuff");
				Debug.Log("Mesh loaded");
				val.AddComponent<MeshCollider>();
				Debug.Log("Collider created");
				Object.Instantiate(val, Player.localPlayer.m_hip.transform.position, Quaternion.identity, null);
				Debug.Log("Instantiated");
			}
			catch (Exception ex)
			{
				SendNotif(ex.StackTrace);
				Debug.Log(ex);
			}
		}
		else if (array[0] == "color")
		{
			try
			{
				// The components are r, g, b and a, each from 0 to 1; for example, "color 1 0 0 1"
				// gives opaque red.
				SetPlayerColor(new Color(float.Parse(array[1]), float.Parse(array[2]), float.Parse(array[3]), float.Parse(array[4])));
			}
			catch (Exception ex2)
			{
				Debug.Log(ex2);
			}
		}
		if (array[0] == "rainbow")
		{
			rainbow = !rainbow;
		}
		if (array[0] == "gravity")
		{
			// The three numbers are x, y and z in world units per second squared; for example,
			// "gravity 0 -9.81 0".
			SetGravity(new Vector3(float.Parse(array[1]), float.Parse(array[2]), float.Parse(array[3])));
		}
		if (array[0] == "time")
		{
			// A value of 0 freezes scaled time and 1 is normal speed; for example, "time 0.5" runs
			// the game at half speed.
			Time.timeScale = float.Parse(array[1]);
		}
		if (array[0] == "sload")
		{
			// The scene index is required, and a third word is passed as LoadGameScene's second
			// argument.
			if (array.Length < 2)
			{
				getInstance().AddKillFeedback("need more arguments: sload <sceneid> <subscene>");
				return;
			}
			if (array.Length == 2)
			{
				getInstance().LoadGameScene(int.Parse(array[1]));
			}
			else
			{
				getInstance().LoadGameScene(int.Parse(array[1]), int.Parse(array[2]));
			}
		}
		if (array[0] == "ammo")
		{
			float.Parse(array[1]);
			// Each slot has its own try block, so a failing slot does not stop the others; only a
			// failure in the first slot is logged.
			try
			{
				Player.localPlayer.m_inventory.SetWeaponAmmo(Pickup.EquipSlots.WeaponSlot01, isMain: true, 10000);
			}
			catch (Exception ex3)
			{
				Debug.Log(ex3);
			}
			try
			{
				Player.localPlayer.m_inventory.SetWeaponAmmo(Pickup.EquipSlots.WeaponSlot02, isMain: false, 10000);
			}
			catch
			{
			}
			try
			{
				Player.localPlayer.m_inventory.SetWeaponAmmo(Pickup.EquipSlots.WeaponSlot03, isMain: false, 10000);
			}
			catch
			{
			}
		}
		if (array[0] == "launch")
		{
			Player.localPlayer.GetComponent<Skydiving>().Launch(Vector3.up * float.Parse(array[1]));
		}
		if (array[0] == "loaddb")
		{
			getInstance().loadDatabaseOfEverything();
			Type type = typeof(GameObject);
			if (array.Length > 1)
			{
				switch (array[1].ToLower())
				{
				case "colliders":
					type = typeof(Collider);
					break;
				case "mesh":
					type = typeof(Mesh);
					break;
				default:
					return;
				}
				Debug.Log(type);
			}
		}
		// Writes one "name,buildIndex" row for each loaded scene to <argument>.csv, which resolves
		// against the process working directory.
		if (array[0] == "exsc" && array.Length > 1)
		{
			Scene[] allScenes = SceneManager.GetAllScenes();
			StreamWriter streamWriter = new StreamWriter(array[1] + ".csv");
			foreach (Scene scene in allScenes)
			{
				streamWriter.WriteLine(scene.name + "," + scene.buildIndex);
				Debug.Log("FOUND SCENE!");
			}
			streamWriter.Flush();
			streamWriter.Close();
		}
		if (array[0] == "loadtype" && array.Length > 1)
		{
			if (array[1] == "colliders")
			{
				getInstance().LoadDatabaseContainingEverythingOfType<Collider>();
			}
			else if (array[1] == "mesh")
			{
				// The "mesh" option gathers objects that carry a Renderer component.
				getInstance().LoadDatabaseContainingEverythingOfType<Renderer>();
			}
		}
		// An argument sets alwaysShowSpawnList, but displaySpawnMenu toggles in every case, so
		// running "sp 1" twice shows the menu and then hides it.
		if (array[0] == "sp" || array[0] == "togglespawn")
		{
			if (array.Length > 1)
			{
				if (array[1] == "1")
				{
					getInstance().alwaysShowSpawnList = true;
				}
				else if (array[1] == "0")
				{
					getInstance().alwaysShowSpawnList = false;
				}
				else if (array[1].ToLower() == "true")
				{
					getInstance().alwaysShowSpawnList = true;
				}
				else if (array[1].ToLower() == "false")
				{
					getInstance().alwaysShowSpawnList = false;
				}
			}
			displaySpawnMenu = !displaySpawnMenu;
		}
		if (array[0] == "delgun")
		{
			deleteGun = !deleteGun;
			if (deleteGun)
			{
				getInstance().AddKillFeedback("ENABLED DELETE GUN. SHOOT ANYTHING TO DELETE");
			}
			else
			{
				getInstance().AddKillFeedback("DISABLED DELETE GUN");
			}
		}
		if (array[0] == "namegun")
		{
			// Without an argument, this toggles between DISABLED and NAME. An argument then
			// overrides the toggle, with "off" forcing DISABLED, and any other unknown word keeps
			// the toggled value.
			namegun = (namegun != NamegunState.DISABLED) ? NamegunState.DISABLED : NamegunState.NAME;
			if (array.Length > 1)
			{
				if (array[1] == "parent")
				{
					Debug.Log("NAMEGUN PARENT");
					namegun = NamegunState.PARENT_NAME;
				}
				else if (array[1] == "root")
				{
					Debug.Log("NAMEGUN ROOT");
					namegun = NamegunState.ROOT_NAME;
				}
				if (array[1] == "name" || array[1] == "on")
				{
					Debug.Log("NAMEGUN NAME");
					namegun = NamegunState.NAME;
				}
				if (array[1] == "off")
				{
					namegun = NamegunState.DISABLED;
				}
			}
			switch (namegun)
			{
			case NamegunState.DISABLED:
				getInstance().AddKillFeedback("DISABLED NAME GUN");
				break;
			case NamegunState.NAME:
				getInstance().AddKillFeedback("NAMEGUN IN REGULAR MODE");
				break;
			case NamegunState.PARENT_NAME:
				getInstance().AddKillFeedback("NAMEGUN IN PARENT MODE");
				break;
			case NamegunState.ROOT_NAME:
				getInstance().AddKillFeedback("NAMEGUN IN ROOT MODE");
				break;
			}
		}
		// Writes every key of the current database as "key," to <argument>.csv.
		if (array[0] == "exsp" && array.Length > 1)
		{
			StreamWriter streamWriter2 = new StreamWriter(array[1] + ".csv");
			foreach (string key in getInstance().allExistingGameobjects.Keys)
			{
				streamWriter2.WriteLine(key + ",");
			}
			streamWriter2.Flush();
			streamWriter2.Close();
		}
		if (array[0] == "!")
		{
			toggleSpawn = !toggleSpawn;
		}
	}

	/// <summary>
	/// Unity's == treats a destroyed component as null, so a destroyed handler is replaced by a new
	/// one on the next call.
	/// </summary>
	public static JTools getInstance()
	{
		if (instance == null)
		{
			instance = new GameObject("JTOOLS HANDLER").AddComponent<JTools>();
		}
		return instance;
	}

	/// <summary>
	/// Resources.FindObjectsOfTypeAll also returns inactive objects and assets such as prefabs, not
	/// only active scene objects.
	/// </summary>
	public void loadDatabaseOfEverything()
	{
		GameObject[] array = Resources.FindObjectsOfTypeAll<GameObject>();
		SendNotif("LOADED DATABASE OF " + array.Length);
		allExistingGameobjects = new Dictionary<string, GameObject>();
		int num = 0;
		foreach (GameObject go in array)
		{
			// A running counter is appended to each name, so duplicate names get unique keys, e.g.
			// "Cube0", "Cube1"; it skips a key that a name ending in digits already made.
			while (allExistingGameobjects.ContainsKey(go.name + num))
			{
				num++;
			}
			allExistingGameobjects.Add(go.name + num++, go);
		}
		firstFrame = true;
	}

	/// <summary>
	/// A KillFeedback must exist in the loaded scene; otherwise FindObjectOfType returns null and
	/// this call throws.
	/// </summary>
	public void AddKillFeedback(string s)
	{
		Object.FindObjectOfType<KillFeedback>().AddRekt(s);
	}

	/// <summary>
	/// A KillFeedItem must exist in the scene; the entry is added with an empty second text, no
	/// extra object and black colours.
	/// </summary>
	public void AddKillFeedEntry(string t)
	{
		Object.FindObjectOfType<KillFeedItem>().AddItem(t, "", null, Color.black, Color.black);
	}

	/// <summary>
	/// IMGUI calls this several times per frame (layout and repaint), so it draws its controls in a
	/// column a quarter of the screen wide, in 30-pixel rows below the 30-pixel search box.
	/// </summary>
	private void OnGUI()
	{
		if (displaySpawnMenu)
		{
			// GetStyle returns the skin's shared style, so every later label drawn with this skin
			// is also centred.
			GUIStyle labelStyle = GUI.skin.GetStyle("Label");
			labelStyle.alignment = TextAnchor.MiddleCenter;
			int row = 0;
			int entryCount = 0;
			string text = filter;
			// The filter is rebuilt only when the text changes or firstFrame is set by a database
			// load, so the lists are not rescanned every frame.
			filter = GUI.TextField(new Rect(0f, 0f, Screen.width / 4f, 30f), filter);
			if (!filter.Equals(text) || firstFrame)
			{
				firstFrame = false;
				filteredList = new List<string>();
				page = 0;
				foreach (string key in allExistingGameobjects.Keys)
				{
					if (key.ToLower().Contains(filter.ToLower()))
					{
						filteredList.Add(key);
					}
				}
			}
			foreach (string entry in filteredList)
			{
				entryCount++;
				// Skips the 21 entries of each earlier page; the counter is pre-incremented.
				if (entryCount <= page * 21)
				{
					continue;
				}
				// Row advances after each button is placed, so the first entry shown sits at y 30
				// and the fifth at y 150.
				if (GUI.Button(new Rect(0f, row++ * 30 + 30, Screen.width / 4f, 30f), entry))
				{
					Object.Instantiate(allExistingGameobjects[entry], Player.localPlayer.m_head.transform.position, Quaternion.identity);
				}
				// The loop stops after 21 buttons, which matches the page size; row is then 21,
				// and that is what shows the ">" button.
				if (row > 20)
				{
					break;
				}
			}
			if (page > 0 && GUI.Button(new Rect(0f, row * 30 + 30, Screen.width / 20f, 30f), "<"))
			{
				page--;
				if (page < 0)
				{
					page = 0;
				}
			}
			GUI.Label(new Rect(Screen.width / 20f, row * 30 + 30, Screen.width / 8f, 30f), page.ToString(), labelStyle);
			// The ">" button only checks that a full page was drawn, so a list of exactly 21
			// matches still offers a next page with no entries.
			if (row > 20 && GUI.Button(new Rect(Screen.width / 4f - Screen.width / 20f, row * 30 + 30, Screen.width / 20f, 30f), ">"))
			{
				page++;
				if (page < 0)
				{
					page = 0;
				}
			}
			GUI.Label(new Rect(Screen.width / 4f, 0f, Screen.width / 4f, 30f), "assets: " + allExistingGameobjects.Count);
			// Row is pre-incremented, which leaves one empty row between the paging controls and
			// the close button.
			if (GUI.Button(new Rect(0f, ++row * 30 + 30, Screen.width / 4f, 30f), "x"))
			{
				displaySpawnMenu = false;
			}
		}
	}

	/// <summary>
	/// Marks the handler DontDestroyOnLoad so it survives the scene switch; LoadScene finishes in a
	/// later frame, and CreatePlayerObject runs on this object 0.5 seconds later.
	/// </summary>
	private void LoadGameScene(int gamemode, int index = 0)
	{
		Debug.Log("LOAD GAME SCENE");
		Cursor.lockState = CursorLockMode.None;
		Object.DontDestroyOnLoad(gameObject);
		Debug.Log("PICKING GAMEMODE");
		SceneManager.LoadScene(gamemode);
		Cursor.lockState = CursorLockMode.None;
		Debug.Log("CREATING NEW PLAYER OBJECT");
		// Invoke finds the method by its string name, so renaming CreatePlayerObject breaks this
		// call without any compile error.
		Invoke("CreatePlayerObject", 0.5f);
		Debug.Log("CREATED NEW PLAYER");
	}

	/// <summary>
	/// Each component adds one entry, so a GameObject carrying two T components gets two keys, for
	/// example "Cube0" and "Cube1".
	/// </summary>
	public void LoadDatabaseContainingEverythingOfType<T>() where T : Component
	{
		allExistingGameobjects = new Dictionary<string, GameObject>();
		allExistingGameobjects.Clear();
		T[] array = Resources.FindObjectsOfTypeAll<T>();
		int num = 0;
		foreach (T component in array)
		{
			while (allExistingGameobjects.ContainsKey(component.gameObject.name + num))
			{
				num++;
			}
			allExistingGameobjects.Add(component.gameObject.name + num++, component.gameObject);
		}
		firstFrame = true;
		getInstance().AddKillFeedback("LOADED " + allExistingGameobjects.Count + " OBJECTS FROM DATABASE");
		SendNotif("LOADED " + allExistingGameobjects.Count + " OBJECTS FROM DATABASE");
	}

	public void LateUpdate()
	{
		// Clones the first filtered entry at its own stored position. This needs toggleSpawn to be
		// on and filteredList to be non-empty; otherwise filteredList[0] throws.
		if (Input.GetKeyDown(KeyCode.L) && toggleSpawn)
		{
			Object.Instantiate(getInstance().allExistingGameobjects[filteredList[0]]);
		}
	}

	public void CreatePlayerObject()
	{
		// Loads the database of the new scene, then looks up a fixed key of its counter-suffixed
		// names.
		getInstance().loadDatabaseOfEverything();
		Object.Instantiate(getInstance().allExistingGameobjects["Player2229"]);
	}

	/// <summary>
	/// Sets the spawn-list filter from the hit object according to the mode, and DISABLED leaves
	/// the filter unchanged. PARENT_NAME falls back to the object's own name when it has no parent,
	/// and the root of a top-level object is the object itself.
	/// </summary>
	public void SendNamegunFeedback(GameObject go)
	{
		switch (namegun)
		{
		case NamegunState.PARENT_NAME:
			if (go.transform.parent != null)
			{
				filter = go.transform.parent.name;
			}
			else
			{
				filter = go.name;
			}
			break;
		case NamegunState.NAME:
			filter = go.name;
			break;
		case NamegunState.ROOT_NAME:
			filter = go.transform.root.name;
			break;
		}
	}
}
