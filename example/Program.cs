using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays Unity's part: builds the scenes, runs the frame loop and takes one command a line.
/// Every command but wait takes one frame of 1/50 s, as a button press or a trigger comes during
/// a frame; after each line it prints what the screen shows.
/// </summary>
static class Program {
	const float frame = 0.02f;

	static void Main() {
		Scenes.Register();
		Engine.LoadScene(0);
		Show();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (Do(words)) Show();
			else Console.WriteLine("Unknown command: " + line);
		}
		if (Engine.quit) Console.WriteLine("The game quits.");
	}

	static bool Do(string[] words) {
		float seconds;
		if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			for (int i = 0; i < Math.Round(seconds / frame); i++) Engine.RunFrame(frame);
			return true;
		}
		if (words.Length == 1 && words[0] == "Escape") {
			Engine.PressKey(KeyCode.Escape);
			Engine.RunFrame(frame);
			return true;
		}
		if (words.Length == 3 && (words[0] == "enter" || words[0] == "exit")) {
			GameObject trigger = GameObject.Find(words[1]);
			GameObject other = GameObject.Find(words[2]);
			if (trigger == null || other == null) return false;
			trigger.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other.GetComponent<Collider>());
			Engine.RunFrame(frame);
			return true;
		}
		if (words.Length == 1) {
			foreach (GameObject o in Engine.objects.ToArray()) {
				MonoBehaviour script = o.activeInHierarchy ? o.GetComponent<MonoBehaviour>() : null;
				MethodInfo button = script == null ? null : script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (button != null && button.GetParameters().All(p => p.HasDefaultValue)) {
					button.Invoke(script, button.GetParameters().Select(p => p.DefaultValue).ToArray());
					Engine.RunFrame(frame);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// The scene, the time scale, each panel shown, each label with text, each sprite and the active cameras.
	/// </summary>
	static void Show() {
		Console.WriteLine("scene " + Application.loadedLevel + ", time scale " + Time.timeScale);
		foreach (GameObject o in Engine.objects) {
			if (!o.activeInHierarchy) continue;
			UIPanel panel = o.GetComponent<UIPanel>();
			UILabel label = o.GetComponent<UILabel>();
			UISprite sprite = o.GetComponent<UISprite>();
			if (panel != null && panel.alpha > 0) Console.WriteLine("  panel " + o.name);
			if (label != null && label.enabled && label.alpha > 0 && label.text != "") Console.WriteLine("  label " + o.name + ": " + label.text);
			if (sprite != null && sprite.enabled) Console.WriteLine("  sprite " + o.name + ": " + sprite.fillAmount.ToString("0.00"));
			if (o.name.EndsWith("Camera")) Console.WriteLine("  camera " + o.name);
		}
	}
}
