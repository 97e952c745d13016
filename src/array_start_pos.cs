using UnityEngine;

/// <summary>
/// Holds enemy start points and per-level counts set in the inspector.
/// </summary>
public class array_start_pos : MonoBehaviour {
	
	public Transform[] array_enemy_pos;
	public int[] level_elements;

	// Use this for initialization
	void Start () {
	}
}
