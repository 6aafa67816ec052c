using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game from its start, as a new run of the program would: the scripts' static fields as they
// were before any run, no scene, and (unless kept) no saved preferences.
static class Run
{
	/// <summary>
	/// Taken once, the first time Run is used, before any test has changed a static field; every
	/// New restores from this snapshot.
	/// </summary>
	static readonly Dictionary<FieldInfo, object> initial = Snapshot();

	static Dictionary<FieldInfo, object> Snapshot()
	{
		var fields = new Dictionary<FieldInfo, object>();
		foreach (Type t in typeof(Game).Assembly.GetTypes())
		{
			// An open generic type has no static fields of its own to read or reset.
			if (t.IsGenericTypeDefinition) continue;
			RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) fields[f] = Copy(f.GetValue(null));
		}
		return fields;
	}

	static object Copy(object v)
	{
		// Arrays and ArrayLists are cloned so a run writing into them leaves the snapshot
		// unchanged; other objects are shared, not copied.
		return v is Array ? ((Array)v).Clone() : v is ArrayList ? ((ArrayList)v).Clone() : v;
	}

	public static void New(bool keepPrefs = false)
	{
		Host.Reset();
		if (!keepPrefs) PlayerPrefs.DeleteAll();
		// Copied again on each restore, so one run's writes never reach the next.
		foreach (var f in initial) f.Key.SetValue(null, Copy(f.Value));
		// Starts only after the host, the preferences and the statics are reset, so the start sees
		// none of the last run.
		Game.Start();
	}

	public static void Events(params string[] lines)
	{
		foreach (string line in lines) Game.Send(line);
	}

	// a tap: down, a frame held, up, and frames for what follows
	public static void Tap(string at, int frames = 20)
	{
		Events("down " + at, "wait 2", "up", "wait " + frames);
	}
}
