/*
 * An ordered callback list: listeners are re-sorted by ascending priority after every add, and
 * Invoke calls them in that order over a snapshot array, so a listener may remove itself mid-call.
 * A listener can be added as one-shot, in which case it removes itself after running.
 */
using System;
using System.Collections.Generic;

public struct PriorityListener {
	public Action action;
	public int priority;
}

[Serializable]
public class EventPriority
{
	public List<PriorityListener> listeners = new List<PriorityListener> ();
	
	public void AddListener(PriorityListener listener){
		if (listener.action == null)
			return;
		listeners.Add (listener);
		Sort ();
	}
	
	public void AddListener(List<PriorityListener> listeners){
		if (listeners == null || listeners.Count < 1)
			return;
		foreach (var listener in listeners) {
			this.listeners.Add (listener);
		}
		Sort ();
	}
	
	
	/// <summary>
	/// List.Sort is not stable, so listeners with equal priority have no guaranteed relative order.
	/// </summary>
	void Sort(){
		listeners.Sort ((PriorityListener a, PriorityListener b) => {
			return a.priority.CompareTo (b.priority);
		});
	}
	
	
	public void AddListener(Action action, int priority, bool removeOnInvoke=false){
		if (removeOnInvoke) {
			PriorityListener selfRemoveListener;
			Action removeAction = () => {};
			selfRemoveListener = new PriorityListener ();
			// The closure captures the variable, so Remove sees the struct with action and
			// priority already filled in and matches it by field equality.
			removeAction = () => {
				action();
				listeners.Remove (selfRemoveListener);
			};
			selfRemoveListener.action = removeAction;
			selfRemoveListener.priority = priority;
			listeners.Add (selfRemoveListener);
		} else {
			listeners.Add (new PriorityListener () {
				action = action,
				priority = priority
			});
		}
		Sort ();
	}
	
	public void RemoveAllListeners(){
		listeners.Clear ();
	}
	public void Invoke(){
		foreach (var listener in listeners.ToArray ()) {
			listener.action ();
		}
	}
	
	public void Invoke(Action preAction, Action postAction){
		foreach (var listener in listeners.ToArray ()) {
			if (preAction != null)
				preAction ();
			listener.action ();
			if (postAction != null)
				postAction ();
		}
	}
}
