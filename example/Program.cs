/*
 * Runs each job of the library once on made-up values and prints what happens through Debug.Log.
 * Attribute-marked fields are loaded, changed, saved and read back into a fresh object, and a
 * static class is loaded by its type. A bool pref is printed beside its raw stored string.
 * Prioritized listeners are invoked twice, refresh callbacks run before and after a removal, and a
 * few colours and a rich string are printed last.
 */
using System;
using AiDebug.Utilities;
using UnityEngine;

// A short example that runs every job of the library on made-up input.
class Settings : IPath
{
	public string path { get { return "example"; } }
	[AutoPlayerPreff (3)] public int lives;
	[AutoPlayerPreff (0.5f)] public float volume;
	[AutoPlayerPreff (true)] public bool music;
	[AutoPlayerPreff ("player.name", "anon")] public string playerName;
	[AutoEditorPreff ("editor")] public string editorLayout = "untouched";
}

static class Progress
{
	[AutoPlayerPreff (1)] public static int level;
}

static class Program
{
	static void Main ()
	{
		AutoPreff.showDebug = true;
		var settings = new Settings ();
		settings.LoadPrefs ();
		settings.lives = 5;
		settings.volume = 0.8f;
		settings.music = false;
		settings.playerName = "Ada";
		settings.editorLayout = "changed";
		settings.SavePrefs ();
		// A second instance shows what the save kept; per the tests, outside the editor an
		// editor-only field keeps its initial value here.
		var loaded = new Settings ();
		loaded.LoadPrefs ();
		Debug.Log ("editor-only field: " + loaded.editorLayout);

		// Progress is static, so it is passed by type; the tests show such keys named after the
		// type, here Progress.level.
		AutoPreff.Load (typeof (Progress));

		PrefsExtension.SetBool ("example.fullscreen", true);
		Debug.Log ("fullscreen: " + PrefsExtension.GetBool ("example.fullscreen", false)
			+ ", stored as \"" + PlayerPrefs.GetString ("example.fullscreen", "") + "\"");

		var events = new EventPriority ();
		events.AddListener (() => Debug.Log ("listener, priority 2"), 2);
		events.AddListener (() => Debug.Log ("one-shot listener, priority 1"), 1, true);
		events.AddListener (() => Debug.Log ("listener, priority 0"), 0);
		events.Invoke ();
		// The one-shot listener was spent by the first Invoke, so this call runs only the priority
		// 0 and 2 listeners, with a pre action and no post action.
		events.Invoke (() => Debug.Log ("pre action"), null);

		var owner = new object ();
		RefreshController.Add (owner, () => Debug.Log ("object refreshed"), RefreshContext.Ingame);
		RefreshController.AddStatic (() => Debug.Log ("static refreshed"), RefreshContext.Ingame);
		RefreshController.Refresh (RefreshContext.Ingame);
		// Removal is by owner, so the second Refresh runs only the static callback.
		RefreshController.Remove (owner, RefreshContext.Ingame);
		RefreshController.Refresh (RefreshContext.Ingame);

		Show ("Grey (0.5)", AiColors.Grey (0.5f));
		Show ("MixAlpha (java, 0.5)", AiColors.MixAlpha (AiColors.java, 0.5f));
		Show ("MixAlpha (Gizmos.DarkRouge, 0.5, mul)", AiColors.MixAlpha (AiColors.Gizmos.DarkRouge, 0.5f, true));
		Debug.Log ("Hello".ToRichString (1, true, 14));
	}

	static void Show (string name, Color color)
	{
		Debug.Log (name + ": " + color.r + ", " + color.g + ", " + color.b + ", " + color.a);
	}
}
