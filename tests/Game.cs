using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Puts the game back as a fresh install would find it: every static field of the game's
/// assembly (saved prefs, time scale, the stand-ins' ads and sign-in, the scripts' statics) back
/// to the value it had before the first test, collections emptied.
/// </summary>
static class Game {
	static Dictionary<FieldInfo, object> start;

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
	}

	public static void Run(float seconds) {
		for (int frame = 0; frame < Math.Round(seconds * 50); frame++) Engine.RunFrame(0.02f);
	}
}
