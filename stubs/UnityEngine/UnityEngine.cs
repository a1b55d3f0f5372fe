// Stand-in for the Unity engine, which these machines lack: only the members that src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color (float r, float g, float b) : this (r, g, b, 1f)
		{
		}
	}

	public abstract class PropertyAttribute : Attribute
	{
	}

	// Runs as a built player, not inside the editor, unless a test says otherwise.
	public static class Application
	{
		/// <summary>
		/// Settable in this stub, unlike Unity, where isEditor is read-only.
		/// </summary>
		public static bool isEditor { get; set; }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	// Held in memory for the life of the process.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		static T Get<T> (string key, T defaultValue)
		{
			object value;
			return prefs.TryGetValue (key, out value) && value is T ? (T)value : defaultValue;
		}

		public static void SetString (string key, string value) { prefs [key] = value; }
		public static string GetString (string key, string defaultValue) { return Get (key, defaultValue); }
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static int GetInt (string key, int defaultValue) { return Get (key, defaultValue); }
		public static void SetFloat (string key, float value) { prefs [key] = value; }
		public static float GetFloat (string key, float defaultValue) { return Get (key, defaultValue); }
	}
}
