// The example host: it does the engine's part for the scripts in src/ and no more. It builds the
// scenes (Scenes.cs), loads "loader" first, runs frames and takes typed commands, one a line.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Host {
	static readonly string[] keys = { "w", "s", "c", "l", "i", "escape" };
	readonly TextWriter output, errors;

	public Host (TextWriter output, TextWriter errors) {
		this.output = output;
		this.errors = errors;
	}

	public static void Main () {
		var host = new Host(Console.Out, Console.Error);
		host.Start(0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) host.Run(line);
	}

	/// <summary>
	/// A new world with the scenes registered and "loader" loaded, as the engine starts a game.
	/// </summary>
	public void Start (int seed) {
		Engine.Reset(seed);
		Scenes.Register();
		Engine.sceneLoaded = name => output.WriteLine("scene " + name);
		Engine.Load("loader");
	}

	public void Run (string line) {
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		string argument = words.Length > 1 ? words[1].Trim() : "";
		float seconds;
		if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			for (int frame = 0; frame < Math.Round(seconds / Engine.FrameTime) && !Engine.quit; frame++) Engine.Step();
		} else if (words[0] == "key" && Array.IndexOf(keys, argument) >= 0) {
			Engine.Press(argument);
		} else if ((words[0] == "click" || words[0] == "touch") && argument != "") {
			GameObject target = GameObject.Find(argument);
			if (!target) {
				errors.WriteLine("no active object " + argument);
				return;
			}
			UICamera.hoveredObject = target;
			Engine.Click(ScreenPoint(target), words[0] == "touch");
		} else if (words[0] == "show" && argument == "") {
			Show();
		} else {
			errors.WriteLine("unknown command: " + line.Trim());
		}
	}

	/// <summary>
	/// Where the object is seen on the screen, through the camera above it or the main camera.
	/// </summary>
	static Vector3 ScreenPoint (GameObject target) {
		Camera camera = Camera.main;
		for (Transform t = target.transform; t != null; t = t.parent) {
			if (t.camera) {
				camera = t.camera;
				break;
			}
		}
		if (!camera) return new Vector3(Screen.width / 2, Screen.height / 2, 0);
		return camera.WorldToScreenPoint(target.transform.position);
	}

	void Show () {
		output.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject go in Engine.Objects) {
			if (!go.activeInHierarchy) continue;
			string path = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
			string line = path + " " + go.transform.position;
			UILabel label = go.GetComponent<UILabel>();
			UITexture texture = go.GetComponent<UITexture>();
			if (label) line += " \"" + (label.text ?? "").Replace("\n", "\\n") + "\"";
			if (texture) line += " " + (texture.mainTexture ? texture.mainTexture.name : "none") + " alpha " + texture.color.a.ToString("F2", CultureInfo.InvariantCulture);
			output.WriteLine(line);
		}
	}
}
