/*
 * A contract for objects that can be activated and deactivated, reporting their current state
 * through IsActivated.
 */
using UnityEngine;

public interface IEditorActivateDeactivate {
	bool IsActivated { get; }
	void EditorActivate();
	void EditorDeactivate();
}
