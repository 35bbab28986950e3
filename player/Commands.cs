/*
 * Starts the game in a chosen scene and then drives it from text commands, one per line. Each
 * command turns into input events and engine frames: input is set, then Engine.step runs one
 * frame, so every press, move and release is seen by its own frame. The show command prints the
 * active object tree with positions, screen points, scales, sprites and texts. Numbers are read in
 * the invariant culture, so a dot is always the decimal sign.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

// The player's commands: wait S, tap X Y, drag X Y1 Y2, click NAME, key NAME, show.
public static class Commands {
	// A clean engine with the game's scenes and prefabs, and the named scene loaded.
	public static void start(string scene) {
		// The engine is cleared before anything is registered. Scenes and prefabs are registered
		// before the scene loads, because loading runs scene builders and the scripts they create
		// may load prefabs.
		Engine.reset();
		Scenes.register();
		Prefabs.register();
		Engine.loadScene(scene);
	}

	public static void run(TextReader input) {
		string line;
		// Engine.quit is checked before each read, so once the game quits no further input line is
		// consumed.
		while (!Engine.quit && (line = input.ReadLine()) != null) {
			execute(line);
		}
	}

	public static void execute(string line) {
		// Repeated spaces give no empty words, so a blank or all-space line has zero words and
		// falls to the empty case. Arguments are then read by position after the command name.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words[0]) {
		case "wait":
			Engine.run(number(words[1]));
			break;
		case "tap":
			tap(number(words[1]), number(words[2]));
			break;
		case "drag":
			drag(number(words[1]), number(words[2]), number(words[3]));
			break;
		case "click":
			click(words[1]);
			break;
		case "key":
			// The key command only sends a release followed by one frame.
			Input.releaseKey(Enum.Parse<KeyCode>(words[1]));
			Engine.step();
			break;
		case "show":
			foreach (GameObject go in Engine.rootObjects) {
				show(go.transform, "");
			}
			break;
		case "":
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	private static float number(string word) {
		// For example "0.5" parses to 0.5 on every machine, whatever its locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	public static void tap(float x, float y) {
		// Two frames: one sees the press and the next the release, which is what a tap needs to
		// register as a click.
		Input.press(x, y);
		Engine.step();
		Input.release();
		Engine.step();
	}

	// Half a second from the press to the release.
	public static void drag(float x, float fromY, float toY) {
		Input.press(x, fromY);
		Engine.step();
		for (int i = 1; i <= 30; i++) {
			Input.move(x, fromY + (toY - fromY) * i / 30);
			Engine.step();
		}
		Input.release();
		Engine.step();
	}

	// A tap on the newest active UI item of that name whose collider is enabled.
	public static void click(string name) {
		// When several items match, the last one FindObjectsOfType returns wins.
		tk2dUIItem item = UnityEngine.Object.FindObjectsOfType<tk2dUIItem>().LastOrDefault(i => i.gameObject.name == name && i.GetComponent<Collider>().enabled);
		if (item == null) {
			Console.WriteLine("no item " + name);
			return;
		}
		// The tap goes to the item's centre converted to screen pixels, the same coordinates tap
		// and drag take.
		Vector3 point = screenPoint(item.transform);
		tap(point.x, point.y);
	}

	public static Vector3 screenPoint(Transform t) {
		return tk2dCamera.Instance.GetComponent<Camera>().WorldToScreenPoint(t.position);
	}

	/// <summary>
	/// An inactive object is skipped along with its whole subtree. Each line starts with the
	/// slash-joined path of names from the root.
	/// </summary>
	private static void show(Transform t, string path) {
		if (!t.gameObject.activeInHierarchy) {
			return;
		}
		path += t.gameObject.name;
		string line = path + " " + t.position;
		// Screen points are printed only for objects with a collider, and only while a tk2dCamera
		// exists to convert them.
		if (t.GetComponent<Collider>() != null && tk2dCamera.Instance != null) {
			Vector3 point = screenPoint(t);
			line += string.Format(CultureInfo.InvariantCulture, " screen=({0:0}, {1:0})", point.x, point.y);
		}
		// Scale is printed only when it differs from 1 on some axis, which keeps the usual case
		// short.
		if (t.localScale.x != 1 || t.localScale.y != 1 || t.localScale.z != 1) {
			line += " scale=" + t.localScale;
		}
		tk2dSprite sprite = t.GetComponent<tk2dSprite>();
		if (sprite != null) {
			line += " sprite=" + sprite.spriteName;
		}
		tk2dTextMesh text = t.GetComponent<tk2dTextMesh>();
		if (text != null) {
			line += " text=\"" + text.text + "\"";
		}
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) {
			show(t.GetChild(i), path + "/");
		}
	}
}
