using UnityEngine;

/// <summary>
/// Holds destination points set in the inspector.
/// </summary>
public class dest_positions : MonoBehaviour {
	public Transform[] dest_pos;

	// Use this for initialization
	void Start () {
	}
}
