// The start: plays the engine's part for both scripts. It builds the menu and the camera as the
// scene would, then reads standard input, one frame a line, and prints the state after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Host drives the scene by hand: it makes each GameObject, adds components in the order the
/// scripts need, sends Start, then sends Update once per input line.
/// </summary>
public static class Host {

	/// <summary>
	/// GetFields() with no flags returns only public fields, and the type filter drops bubbleClick.
	/// This one array is used both to create the scene objects and to print which of them are
	/// shown.
	/// </summary>
	static readonly FieldInfo[] objectFields = typeof(mainmenu).GetFields().Where(f => f.FieldType == typeof(GameObject)).ToArray();
	/// <summary>
	/// Objects named here start inactive and every other GameObject field starts active, e.g. the
	/// quit dialog hidden and strtbtn shown.
	/// </summary>
	static readonly string[] hiddenAtFirst = { "soundOff", "quitdialog", "helpdialog", "loading",
		"modeselection", "sceneselection", "levelselection", "levelselection2" };

	// The menu scene: its GameObjects, named after the fields that hold them, and mainmenu, started.
	public static mainmenu BuildMenu () {
		GameObject menuObject = new GameObject("mainmenu");
		// The AudioSource is added before mainmenu; MenuTests counts click sounds on it.
		menuObject.AddComponent<AudioSource>();
		mainmenu menu = menuObject.AddComponent<mainmenu>();
		foreach (FieldInfo field in objectFields) {
			GameObject shown = new GameObject(field.Name);
			shown.SetActive(!hiddenAtFirst.Contains(field.Name));
			field.SetValue(menu, shown);
		}
		menu.bubbleClick = new AudioClip { name = "bubbleClick" };
		// Start is sent only after every field is filled, so it runs on a complete scene.
		menuObject.SendMessage("Start");
		return menu;
	}

	public static FreeflightCamera BuildCamera () {
		GameObject cameraObject = new GameObject("camera");
		// The Rigidbody must already exist when Start runs; CameraTests expects Start to set its
		// freezeRotation.
		cameraObject.AddComponent<Rigidbody>();
		FreeflightCamera camera = cameraObject.AddComponent<FreeflightCamera>();
		cameraObject.SendMessage("Start");
		return camera;
	}

	static float Number (string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Main () {
		// A fixed frame time makes flight exact: at speedNormal, one "fly 1 0" line moves 10 ×
		// 0.02 = 0.2 units.
		Time.deltaTime = 0.02f;
		mainmenu menu = BuildMenu();
		FreeflightCamera camera = BuildCamera();
		string scene = "-";
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Runs of spaces are ignored. A blank line is skipped without an echo or a frame.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line);
			// Input is cleared for every line, so a key, a look or a flight lasts one frame. The
			// level name is reset to null so that a load asked for in this frame can be detected
			// afterwards.
			Input.Clear();
			Application.loadedLevelName = null;
			switch (words[0]) {
			// A missing second word, an unknown KeyCode or a bad number throws here and ends the
			// program.
			case "click": menu.gameObject.SendMessage(words[1]); break;
			case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(words[1])); break;
			case "pref": PlayerPrefs.SetInt(words[1], int.Parse(words[2])); break;
			case "look":
				// Look turns the camera only while mouse button 1 is held, so it is pressed for
				// this frame.
				Input.mouseButtons.Add(1);
				Input.axes["Mouse X"] = Number(words[1]);
				Input.axes["Mouse Y"] = Number(words[2]);
				break;
			case "fly":
				Input.axes["Vertical"] = Number(words[1]);
				Input.axes["Horizontal"] = Number(words[2]);
				// Shift goes into keys (held), not keysDown.
				if (words.Length > 3 && words[3] == "shift") Input.keys.Add(KeyCode.LeftShift);
				break;
			// An unknown command runs no frame and prints no state.
			default: Console.WriteLine("unknown line"); continue;
			}
			menu.gameObject.SendMessage("Update");
			camera.gameObject.SendMessage("Update");
			if (Application.loadedLevelName != null) scene = Application.loadedLevelName;
			// Asking for the menu scene rebuilds a fresh menu. PlayerPrefs and the camera carry
			// over.
			if (Application.loadedLevelName == "mainmenu") menu = BuildMenu();

			Console.WriteLine("  shown: " + string.Join(" ", objectFields.Where(f => ((GameObject)f.GetValue(menu)).activeSelf).Select(f => f.Name)));
			Console.WriteLine("  scene {0}; level {1}, levelsnow {2}, isVolume \"{3}\"; volume {4}; url {5}; quit asked {6}; interstitials {7}",
				scene, PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("levelsnow"), PlayerPrefs.GetString("isVolume"),
				AudioListener.volume, Application.lastURL ?? "-", Application.quitRequested, AdsManager.Instance.interstitialsAsked);
			Console.WriteLine("  camera at {0}, angles {1}", camera.transform.localPosition, camera.transform.localEulerAngles);
		}
	}
}
