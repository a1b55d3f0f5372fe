/*
 * Named refresh channels: callers register actions under a RefreshContext, and Refresh runs every
 * action stored for that one context. Two registries exist. One pairs each action with an owner
 * object so the owner can later be removed, and the other holds owner-less actions without
 * duplicates. The static constructor pre-creates empty lists for the four predefined contexts, and
 * the add methods create lists for any other id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



/// <summary>
/// Dictionary lookup uses default struct equality, so any RefreshContext with the same id reaches
/// the same list.
/// </summary>
[Serializable]
public struct RefreshContext {
	public int id;
	public static RefreshContext All = new RefreshContext () { id = 1 };
	public static RefreshContext Editor = new RefreshContext () { id = 2 };
	public static RefreshContext Ingame = new RefreshContext () { id = 3 };
	public static RefreshContext GameGui = new RefreshContext () { id = 4 };
}

public static class RefreshController
{
	static Dictionary<RefreshContext, List<KeyValuePair<object, Action>>> dictionary;
	static Dictionary<RefreshContext, List<Action>> static_dictionary;

	static RefreshController() {
		dictionary = new Dictionary<RefreshContext, List<KeyValuePair<object, Action>>> ();
		dictionary.Add (RefreshContext.All, new List<KeyValuePair<object, Action>> ());
		dictionary.Add (RefreshContext.Editor, new List<KeyValuePair<object, Action>> ());
		dictionary.Add (RefreshContext.Ingame, new List<KeyValuePair<object, Action>> ());
		dictionary.Add (RefreshContext.GameGui, new List<KeyValuePair<object, Action>> ());
		static_dictionary = new Dictionary<RefreshContext, List<Action>> ();
		static_dictionary.Add (RefreshContext.All, new List<Action> ());
		static_dictionary.Add (RefreshContext.Editor, new List<Action> ());
		static_dictionary.Add (RefreshContext.Ingame, new List<Action> ());
		static_dictionary.Add (RefreshContext.GameGui, new List<Action> ());
	}

	public static void Add(object obj, Action action, RefreshContext context) {
		var keyValue = new KeyValuePair<object, Action> (obj, action);
		if (dictionary.ContainsKey (context)) {
			dictionary [context].Add (keyValue);
		} else {
			var list = new List<KeyValuePair<object, Action>> ();
			list.Add (keyValue);
			dictionary.Add (context, list);
		}
	}

	public static void Remove(object obj, RefreshContext context) {
		if (dictionary.ContainsKey (context)) {
			// object == compares references, and only the first matching entry is removed, so an
			// owner added twice needs two calls.
			var index = dictionary [context].FindIndex (x => x.Key == obj);
			if (index >= 0)
				dictionary [context].RemoveAt (index);
		}
	}
	
	public static void AddStatic(Action action, RefreshContext context) {
		if (static_dictionary.ContainsKey (context)) {
				if(!static_dictionary [context].Contains(action))
					static_dictionary [context].Add (action);
		} else {
			var list = new List<Action> ();
			list.Add (action);
			static_dictionary.Add (context, list);
		}
	}
	
	public static void RemoveStatic(Action action, RefreshContext context) {
		if (static_dictionary.ContainsKey(context)) 
				static_dictionary [context].Remove (action);
		}
	


	/// <summary>
	/// Actions are copied first, so callbacks may add or remove registrations without disturbing
	/// this pass. Owner-less actions run before owned ones, and the All context does not pull in
	/// other contexts.
	/// </summary>
	public static void Refresh(RefreshContext context) {
		var tmp = new List<Action>();
		if (static_dictionary.ContainsKey (context))
			tmp.AddRange(static_dictionary [context]);
		if (dictionary.ContainsKey (context))
			foreach (var pair in dictionary[context]) {
				tmp.Add(pair.Value);
			}

		foreach (var val in tmp) {
			if(val != null) val();
		}
	}
}
