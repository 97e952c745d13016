using UnityEngine;

/// <summary>
/// Only holds a menu clip in mainMenuBG and has no behaviour of its own.
/// </summary>
public class ChangeSound : MonoBehaviour 
{

	public AudioClip mainMenuBG;

	// Use this for initialization
	void Start () 
	{
		
		
	}
	
	void Awake () 
	{
		
	}
	
	//Update is called once per frame
	void Update () 
	{
		
		
	}
}
