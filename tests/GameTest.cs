using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine is one global state: each test starts it clean, through the player's scenes and
// prefabs and its commands, with what the game prints kept in output.
public abstract class GameTest {
	protected StringWriter output = new StringWriter();

	protected GameTest() {
		Console.SetOut(output);
	}

	protected void start(string scene = "MainMenu") {
		Commands.start(scene);
		Engine.step();
	}

	protected void run(params string[] commands) {
		foreach (string command in commands) {
			Commands.execute(command);
		}
	}

	// From the main menu to the map, with the data changed first where asked.
	protected void openMap(Action<GameDataController> change = null) {
		start();
		change?.Invoke(GameDataController.instance);
		run("wait 2", "click playButton", "wait 1");
	}

	protected void openLevel(int level) {
		openMap(data => data.curLevel = level);
		run("click level_" + level, "click playButton", "wait 1");
	}

	protected static T find<T>() where T : Component {
		return UnityEngine.Object.FindObjectsOfType<T>().LastOrDefault();
	}

	protected static GameObject named(string name) {
		return UnityEngine.Object.FindObjectsOfType<Transform>().LastOrDefault(t => t.gameObject.name == name)?.gameObject;
	}

	protected static string text(string name) {
		return named(name).GetComponent<tk2dTextMesh>().text;
	}

	protected static string spriteOf(string name) {
		return named(name).GetComponent<tk2dSprite>().spriteName;
	}

	protected static void near(float expected, float actual) {
		Assert.InRange(actual, expected - 0.01f, expected + 0.01f);
	}
}
