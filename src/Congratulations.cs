using UnityEngine;

public class Congratulations : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// OK only hides the panel, so it can be shown again by reactivating it.
	/// </summary>
	public void OK()
	{
		gameObject.SetActive (false);
	}
}
