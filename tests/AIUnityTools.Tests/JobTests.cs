/*
 * Checks each job of the library with xUnit: colour values and mixes, the rich string, typed and
 * bool prefs, attribute-driven load and save, prioritized events and refresh registration. Nested
 * classes declare fields with the pref attributes so that their keys and values can be checked
 * directly against PlayerPrefs. The prefs store and RefreshController keep static state across
 * tests, so each test uses its own keys, and the refresh tests either remove what they register or
 * use context ids of their own.
 */
using System;
using System.Collections.Generic;
using AiDebug.Utilities;
using UnityEngine;
using Xunit;

// PlayerPrefs and RefreshController are static: no two tests run at once.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace AIUnityTools.Tests
{
	public class JobTests
	{
		class Settings : IPath
		{
			public string path { get { return "settings"; } }
			[AutoPlayerPreff (3)] public int count;
			[AutoPlayerPreff ("own.name", 0.5f)] public float scale;
			[AutoPreff ("any.flag", true, false)] public bool flag;
			[AutoEditorPreff ("editor")] public string editorText = "kept";
		}

		static class StaticSettings
		{
			[AutoPlayerPreff (5)] public static int level;
		}

		[Fact]
		public void Colours ()
		{
			Assert.Equal (new Color (245f / 255, 1, 250f / 255, 1), AiColors.mintCream);
			Assert.Equal (new Color (0.25f, 0.25f, 0.25f, 1), AiColors.Grey (0.25f));
			// Without the third argument the passed value becomes the alpha; with it, the expected
			// alpha 0.2 differs from the 0.5 passed.
			Assert.Equal (new Color (1, 0, 0.75f, 0.2f), AiColors.MixAlpha (AiColors.Gizmos.LightRouge, 0.2f));
			Assert.Equal (new Color (0.8f, 0, 0.25f, 0.2f), AiColors.MixAlpha (AiColors.Gizmos.DarkRouge, 0.5f, true));
		}

		[Fact]
		public void RichStringIsTheMessageAsWritten ()
		{
			// The format arguments leave no trace in the expected text.
			Assert.Equal ("42", 42.ToRichString (3, true, 12));
		}

		[Theory]
		[InlineData (7, 0)]
		[InlineData (1.5f, 0f)]
		[InlineData ("text", "")]
		[InlineData (false, true)]
		public void TypedPrefsByTypeAndEditorWritesNothing (object value, object defaultValue)
		{
			// The type name keeps the four cases on separate keys, which the first assert needs to
			// be unset.
			var key = "typed." + value.GetType ().Name;
			Assert.Equal (defaultValue, PrefsExtension.Get (key, defaultValue));
			PrefsExtension.Set (key, value);
			// The trailing true makes this an editor-only write, so outside the editor the value
			// set just before must survive.
			PrefsExtension.Set (key, defaultValue, true);
			Assert.Equal (value, PrefsExtension.Get (key, defaultValue));
		}

		[Fact]
		public void BoolIsStoredAsTOrF ()
		{
			PrefsExtension.SetBool ("flag.t", true);
			PrefsExtension.SetBool ("flag.f", false);
			// A null default makes a missing entry fail rather than match.
			Assert.Equal ("t", PlayerPrefs.GetString ("flag.t", null));
			Assert.Equal ("f", PlayerPrefs.GetString ("flag.f", null));
		}

		[Fact]
		public void AttributePrefsLoadAndSaveSkippingEditorOnes ()
		{
			var settings = new Settings ();
			settings.LoadPrefs ();
			// Nothing is stored yet, so each field takes its attribute default and the editor
			// field keeps its initializer.
			Assert.Equal ((3, 0.5f, true, "kept"), (settings.count, settings.scale, settings.flag, settings.editorText));
			settings.count = 4;
			settings.scale = 2f;
			settings.flag = false;
			settings.editorText = "changed";
			settings.SavePrefs ();
			// The default key is the path plus the field name, and an explicit key replaces it
			// entirely: own.name, not settings.own.name.
			Assert.Equal (4, PlayerPrefs.GetInt ("settings.count", 0));
			Assert.Equal (2f, PlayerPrefs.GetFloat ("own.name", 0));
			var loaded = new Settings ();
			loaded.LoadPrefs ();
			// editorText stays kept though changed was saved: outside the editor such fields are
			// neither written nor read.
			Assert.Equal ((4, 2f, false, "kept"), (loaded.count, loaded.scale, loaded.flag, loaded.editorText));
			// Reset in finally so that later tests run outside the editor again.
			Application.isEditor = true;
			try {
				loaded.LoadPrefs ();
				// Nothing was saved for this field, so the editor load yields its attribute
				// default.
				Assert.Equal ("editor", loaded.editorText);
			} finally {
				Application.isEditor = false;
			}
		}

		[Fact]
		public void StaticFieldsAreNamedByTheirType ()
		{
			// A static class has no instance path, so keys take the type name, as in
			// StaticSettings.level.
			AutoPreff.Load (typeof (StaticSettings));
			Assert.Equal (5, StaticSettings.level);
			StaticSettings.level = 6;
			AutoPreff.Save (typeof (StaticSettings));
			Assert.Equal (6, PlayerPrefs.GetInt ("StaticSettings.level", 0));
		}

		[Fact]
		public void EventsRunInPriorityOrderAndOneShotsOnce ()
		{
			var log = new List<string> ();
			var events = new EventPriority ();
			events.AddListener (() => log.Add ("b"), 2);
			events.AddListener (() => log.Add ("once"), 1, true);
			events.AddListener (() => log.Add ("a"), 0);
			events.Invoke ();
			events.Invoke ();
			// Trace: the first Invoke runs a (0), once (1), b (2); the second drops the one-shot,
			// giving a b.
			Assert.Equal ("a once b a b", string.Join (" ", log));
		}

		[Fact]
		public void EventListsPrePostActionsAndRemoval ()
		{
			var log = new List<string> ();
			var events = new EventPriority ();
			events.AddListener (new List<PriorityListener> {
				new PriorityListener () { action = () => log.Add ("b"), priority = 1 },
				new PriorityListener () { action = () => log.Add ("a"), priority = 0 }
			});
			// No action and priority -1; the expected log shows it adds no output.
			events.AddListener (new PriorityListener () { priority = -1 });
			events.Invoke (() => log.Add ("("), () => log.Add (")"));
			// Pre and post actions wrap each listener, not the whole call.
			Assert.Equal ("( a ) ( b )", string.Join (" ", log));
			events.RemoveAllListeners ();
			events.Invoke ();
			// Still the six entries of the first Invoke: nothing ran after removal.
			Assert.Equal (6, log.Count);
		}

		[Fact]
		public void RefreshRunsWhatIsRegisteredUntilRemoved ()
		{
			var log = new List<string> ();
			var owner = new object ();
			Action shared = () => log.Add ("static");
			RefreshController.Add (owner, () => log.Add ("own"), RefreshContext.Ingame);
			RefreshController.AddStatic (shared, RefreshContext.Ingame);
			// The same action added twice still logs static only once.
			RefreshController.AddStatic (shared, RefreshContext.Ingame);
			RefreshController.Refresh (RefreshContext.Ingame);
			Assert.Equal ("static own", string.Join (" ", log));
			RefreshController.Remove (owner, RefreshContext.Ingame);
			RefreshController.RemoveStatic (shared, RefreshContext.Ingame);
			RefreshController.Refresh (RefreshContext.Ingame);
			// Both removals leave nothing to run, so the count stays at 2.
			Assert.Equal (2, log.Count);
		}

		[Fact]
		public void RefreshRunsAContextOfTheCallersOwn ()
		{
			var count = 0;
			// Contexts match by id across separate instances: id 9 adds 1, id 10 adds 10, id 11
			// has nothing, total 11.
			RefreshController.Add (this, () => count++, new RefreshContext () { id = 9 });
			RefreshController.AddStatic (() => count += 10, new RefreshContext () { id = 10 });
			RefreshController.Refresh (new RefreshContext () { id = 9 });
			RefreshController.Refresh (new RefreshContext () { id = 10 });
			RefreshController.Refresh (new RefreshContext () { id = 11 });
			Assert.Equal (11, count);
		}
	}
}
