using UnityEngine;

/// <summary>
/// Holds the destination points helicopters pick from.
/// </summary>
public class class_of_trans : MonoBehaviour {
	
	public Transform[] trasn;

	// Use this for initialization
	void Start () {
		
	}
	

}
