/*
 * Exposes a path string that AutoPreff.GetPrefName uses as the key prefix for fields.
 */
using UnityEngine;

public interface IPath {
	string path{ get; }
}
