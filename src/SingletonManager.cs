/*
 * Lazily creates one GameObject, kept across scene loads, to host singleton components.
 */
using UnityEngine;

public class SingletonManager {
	
	private static GameObject _gameObject = null;
	public static GameObject gameObject
	{
		get {
			if (_gameObject == null) 
			{
				_gameObject = new GameObject ("-SingletonManager");
				Object.DontDestroyOnLoad (_gameObject);
			}
			return _gameObject;
		}
	}
}
