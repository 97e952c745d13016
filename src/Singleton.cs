/*
 * Gives each type T one shared instance. The constructor records the most recently created
 * component of T. Instance adds one to the persistent SingletonManager object when none exists.
 */
using UnityEngine;
using System.Collections;

public class Singleton<T> : MonoBehaviour where T : class
{
	protected static T _instance;
	
	public Singleton() 
	{
		// Each newly constructed component overwrites _instance.
		Singleton<T>._instance = this as T; 
	}
	
	static Singleton()
	{
	}	
	
	public static T Instance
	{
		get {
			if (Singleton<T>._instance == null) 
			{
				Singleton<T>._instance = SingletonManager.gameObject.AddComponent(typeof(T)) as T; 
			}
			return Singleton<T>._instance; 
		}
	}
	
	public static void Instantiate(){
		Singleton<T>._instance = Singleton<T>.Instance;
	}

	/// <summary>
	/// Runs the given coroutine to completion, then calls action, both on this component.
	/// </summary>
	public void ExecuteAfterCoroutine(IEnumerator coroutine, System.Action action){
		StartCoroutine (ExecuteAfterCoroutineActual (coroutine, action));
	}

	public IEnumerator ExecuteAfterCoroutineActual(IEnumerator coroutine, System.Action action){
		yield return StartCoroutine (coroutine);
		action ();
	}
}
