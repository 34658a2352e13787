using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the scenes that example/ builds, as a player and Unity would.
/// </summary>
static class Game {
	static Dictionary<FieldInfo, object> start;
	static StringWriter printed;

	/// <summary>
	/// Puts the game back as a fresh install would find it: every static field of the game's
	/// assembly (saved prefs, time scale, the stand-ins' ads and sign-in, the scripts' statics)
	/// back to the value it had before the first test, collections emptied.
	/// </summary>
	public static void Reset() {
		if (start == null) {
			start = new Dictionary<FieldInfo, object>();
			foreach (Type type in typeof(Loading).Assembly.GetTypes()) {
				if (type.ContainsGenericParameters) continue;
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (!field.IsLiteral && !field.IsInitOnly) start[field] = field.GetValue(null);
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> pair in start) {
			pair.Key.SetValue(null, pair.Value);
			MethodInfo clear = pair.Value == null ? null : pair.Value.GetType().GetMethod("Clear", Type.EmptyTypes);
			if (clear != null) clear.Invoke(pair.Value, null);
		}
		Environment.SetEnvironmentVariable("FACEBOOK_USER", null);
		printed = new StringWriter();
		Console.SetOut(printed);
		Scenes.Register();
	}

	/// <summary>
	/// A fresh install from the loading screen to the main menu.
	/// </summary>
	public static MainMenu Play() {
		Reset();
		Engine.LoadScene(0);
		Run(6.1f);
		return Find<MainMenu>("MainMenu");
	}

	/// <summary>
	/// The race scene with player car n picked, after its first frame.
	/// </summary>
	public static General Race(int car) {
		MainMenu.selectedcar = car;
		Engine.LoadScene(2);
		Engine.RunFrame(0.02f);
		return Find<General>("General");
	}

	public static void Run(float seconds) {
		for (int frame = 0; frame < Math.Round(seconds * 50); frame++) Engine.RunFrame(0.02f);
	}

	public static GameObject Object(string name) {
		return Engine.objects.Find(o => o.name == name);
	}

	public static T Find<T>(string name) where T : class {
		return Object(name).GetComponent<T>();
	}

	/// <summary>
	/// The physics host's part: the object's collider enters the trigger, during one frame.
	/// </summary>
	public static void Enter(string trigger, string other) {
		Object(trigger).SendMessage("OnTriggerEnter", Find<Collider>(other));
		Engine.RunFrame(0.02f);
	}

	public static int Printed(string text) {
		return printed.ToString().Split(text).Length - 1;
	}
}
