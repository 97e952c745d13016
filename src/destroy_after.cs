using UnityEngine;

/// <summary>
/// Removes its object destroy_time seconds after it starts.
/// </summary>
public class destroy_after : MonoBehaviour {

	public int destroy_time = 2;
	// Use this for initialization
	void Start () {
		Destroy(gameObject, destroy_time); 
	}
}
