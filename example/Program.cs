// The start: plays Unity's part for both scripts with the stand-in in stubs/, and prints what they produce.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	// Sounds in the order point1, point2, point3 play them.
	public static GameObject[] GameScene(out AudioSource[] sounds) {
		// The scene list is static, so clearing it keeps earlier objects out of Frames and
		// FindWithTag; a fixed deltaTime of 1/60 s makes Frames(60) one simulated second.
		GameObject.scene.Clear();
		Time.deltaTime = 1 / 60f;
		// The sounds are created before any target receives Start, so they are already in the
		// scene when Start runs.
		sounds = new[] { "banana", "palmtube", "palm" }.Select(t => new GameObject(t).AddComponent<AudioSource>()).ToArray();
		GameObject[] targets = new[] { "point1", "point2", "point3" }.Select(t => new GameObject(t)).ToArray();
		foreach (GameObject t in targets) {
			t.AddComponent<DestroyByHit>();
			// Unity would call Start once after setup; SendMessage stands in for that call.
			t.SendMessage("Start");
		}
		return targets;
	}

	public static TestComboBox PlayerScreen(string folder) {
		GameObject.scene.Clear();
		Application.persistentDataPath = folder;
		GameObject screen = new GameObject("screen");
		TestComboBox ui = screen.AddComponent<TestComboBox>();
		ui.comboBox = screen.AddComponent<ComboBox>();
		// The header is added before Start, so it stays at index 0 ahead of the player names.
		ui.comboBox.AddItems("Choose a player");
		ui._userField = screen.AddComponent<InputField>();
		ui.txt = screen.AddComponent<Text>();
		ui.items = new List<SaveData>();
		screen.SendMessage("Start");
		return ui;
	}

	static void Main(string[] args) {
		GameObject[] targets = GameScene(out AudioSource[] sounds);
		GameObject.Frames(60);
		Report(targets);
		targets[0].SendMessage("OnTriggerEnter", new GameObject("point").AddComponent<Collider>());
		Collider player = new GameObject("Player").AddComponent<Collider>();
		foreach (GameObject t in targets) t.SendMessage("OnTriggerEnter", player);
		// 31 frames at 1/60 s is about 0.52 s, enough for hit targets to leave the scene.
		GameObject.Frames(31);
		Report(targets);
		foreach (AudioSource s in sounds) Console.WriteLine(s.tag + " played: " + s.played);
		Console.WriteLine("CounterPoint: " + DestroyByHit.CounterPoint);

		// The score file is read from args[0], so the program needs at least one argument.
		TestComboBox ui = PlayerScreen(args[0]);
		Console.WriteLine("Items: " + string.Join(", ", ui.comboBox.Items));
		if (args.Length > 1) ui._userField.text = args[1];
		else ui.comboBox.SelectedIndex = 1;
		GameObject.Frames(1);
		Console.WriteLine("Label: '" + ui.txt.text + "', player: " + ApplicationModel.userName + ", new: " + ApplicationModel.isNewUser);
		Input.held.Add(KeyCode.Escape);
		GameObject.Frames(1);
		Console.WriteLine("Escape, level: " + Application.loadedLevel);
		// OnGUI is sent directly because Frames sends only Update; GUI.Button reports a press when
		// this point lies inside its rectangle.
		Input.click = new Vector3(30, 20, 0);
		ui.gameObject.SendMessage("OnGUI");
		Console.WriteLine("Back, level: " + Application.loadedLevel);
	}

	static void Report(GameObject[] targets) {
		foreach (GameObject t in targets)
			Console.WriteLine(t.tag + ": height " + t.transform.position.y.ToString("0.00") + ", in scene: " + GameObject.scene.Contains(t));
	}
}
