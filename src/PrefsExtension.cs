/*
 * Typed wrappers over Unity PlayerPrefs, plus Set and Get, which dispatch on a value's runtime
 * type to int, float, string or bool. Every setter returns without writing when editor is true,
 * while the getters accept the flag but read PlayerPrefs regardless.
 */
using UnityEngine;
public static class PrefsExtension {

	public static void SetBool(string path, bool value, bool editor=false) {
		if (editor)
			return;
		// Bools are stored as the strings t and f, and GetBool treats any stored string other than
		// t as false.
		PlayerPrefs.SetString(path, value == true ? "t" : "f");
	}

	public static bool GetBool(string path, bool defaultValue, bool editor = false) {
		return PlayerPrefs.GetString(path, defaultValue == true ? "t" : "f") == "t";
	}

	public static void SetInt(string path, int value, bool editor=false) {
		if (editor)
			return;
		PlayerPrefs.SetInt(path, value);
	}

	public static int GetInt(string path, int defaultValue, bool editor = false) {
		return PlayerPrefs.GetInt(path, defaultValue);
	}

	public static void SetFloat(string path, float value, bool editor=false) {
		if (editor)
			return;
		PlayerPrefs.SetFloat(path, value);
	}

	public static float GetFloat(string path, float defaultValue, bool editor = false) {
		return PlayerPrefs.GetFloat(path, defaultValue);
	}
	public static void SetString(string path, string value, bool editor = false) {
		if (editor)
			return;
		PlayerPrefs.SetString(path, value);
	}

	public static string GetString(string path, string defaultValue, bool editor = false) {
		return PlayerPrefs.GetString(path, defaultValue);
	}
	/// <summary>
	/// Dispatch uses exact type matches, so other types such as double or long write nothing here.
	/// </summary>
	public static void Set(string path, object value, bool editor = false) {
		var type = value.GetType();
		if (type == typeof(int)) {
			SetInt(path, (int)value, editor);
		} else if (type == typeof(float)) {
			SetFloat(path, (float)value, editor);
		} else if (type == typeof(string)) {
			SetString(path, (string)value, editor);
		} else if (type == typeof(bool)) {
			SetBool(path, (bool)value, editor);
		}
	}

	/// <summary>
	/// defaultValue must be non-null; an unmatched type returns null instead of a value, so a long
	/// default yields null.
	/// </summary>
	public static object Get(string path, object defaultValue, bool editor = false) {
		var type = defaultValue.GetType();
		if (type == typeof(int)) {
			return GetInt(path, (int)defaultValue, editor);
		} else if (type == typeof(float)) {
			return GetFloat(path, (float)defaultValue, editor);
		} else if (type == typeof(string)) {
			return GetString(path, (string)defaultValue, editor);
		} else if (type == typeof(bool)) {
			return GetBool(path, (bool)defaultValue, editor);
		}
		return null;
	}


}
