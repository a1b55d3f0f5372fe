/*
 * An attribute that marks fields to be persisted through PrefsExtension, with Load and Save
 * walking a type's fields by reflection. Each marked field gets a key from GetPrefName. Load
 * writes the stored value, or the attribute's default, into the field, and Save writes the field's
 * current value out. Passing a target selects its instance fields, while a null target selects
 * static fields. AutoEditorPreff and AutoPlayerPreff only fix the editor flag.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Reflection;

public class AutoPreff:PropertyAttribute
{
	public static bool showDebug = false;
	public object defaultValue;
	public string prefName;
	public Type type;
	bool editor;
	public static Dictionary<Type,FieldInfo[]> dictionary=new Dictionary<Type, FieldInfo[]> ();

	static BindingFlags bindingFlags(object obj){
		return (obj == null ? BindingFlags.Static : BindingFlags.Instance)
		       | BindingFlags.Public | BindingFlags.NonPublic;
	}

	public AutoPreff (string preffName, object defaultValue, bool editor=true)
	{
		this.editor = editor;
		this.prefName = preffName;
		this.defaultValue = defaultValue;
		// defaultValue must be non-null, because its runtime type decides which PrefsExtension
		// getter and setter apply.
		this.type = defaultValue.GetType ();
	}

	/// <summary>
	/// An explicit prefName wins; otherwise an IPath target gives path.field, and anything else
	/// gives typeName.field, for example Settings.volume.
	/// </summary>
	public static string GetPrefName(AutoPreff attr, object target, string fieldName, string typeName) {
		var preffName = attr.prefName;
		if (attr.prefName == null) {
			if (target != null && target is IPath)
				preffName = (target as IPath).path + "." + fieldName;
			else
				preffName = typeName + "." + fieldName;
		}
		return preffName;
	}

	public static void Load(Type type, object target=null){
		foreach(FieldInfo field in type.GetFields(bindingFlags(target))){
			var atr = field.GetCustomAttributes(typeof(AutoPreff), false) as AutoPreff[];
			if (atr.Length > 0) {
				var attr = atr [0];
				// Editor-flagged fields are skipped outside the editor, so they keep their initial
				// value in a player build.
				if (attr.editor && !Application.isEditor)
					continue;
				var preffName = GetPrefName (attr, target, field.Name, type.Name);
				field.SetValue (target, PrefsExtension.Get (preffName, attr.defaultValue, attr.editor));
				if (showDebug)
					Debug.Log ("loading pref: " + preffName + " : " + field.GetValue (target));
			}
		}
	}
	public static void Save(Type type, object target=null){
		foreach(FieldInfo field in type.GetFields(bindingFlags(target))){
			var atr = field.GetCustomAttributes (typeof(AutoPreff), false) as AutoPreff[];
			if (atr.Length > 0) {
				var attr = atr [0];
				if (attr.editor && !Application.isEditor)
					continue;
				var preffName = GetPrefName (attr, target, field.Name, type.Name);
				if (showDebug)
					Debug.Log ("saving pref: " + preffName + " : " + field.GetValue (target));
				PrefsExtension.Set (preffName, field.GetValue (target), attr.editor);
			}
		}

	}
}



public class AutoEditorPreff:AutoPreff
{
	public AutoEditorPreff (string preffName, object defaultValue):base(preffName, defaultValue, editor:true){
	}
	public AutoEditorPreff(object defaultValue):base(null, defaultValue, editor : true) {
	}
}

public class AutoPlayerPreff:AutoPreff
{
	public AutoPlayerPreff (string preffName, object defaultValue):base(preffName, defaultValue, editor:false){
	}
	public AutoPlayerPreff(object defaultValue):base(null, defaultValue, editor : false) {
	}
}
