using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, on a new player, and reads what it shows and logs.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Restart();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.Empty(Engine.errors);
	}

	/// <summary>A new run of the program, with what PlayerPrefs hold now.</summary>
	protected void Restart()
	{
		typeof(GoogleMobileAdsImplement).GetField("objCreated", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		UnityEngine.Random.InitState(3);
		Session.Start();
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines) Session.Do(line);
	}

	/// <summary>What was logged since the last call.</summary>
	protected string Log()
	{
		string log = output.ToString();
		output.GetStringBuilder().Clear();
		return log;
	}

	protected static GameController Game { get { return Singleton<GameController>.Instance; } }
	protected static string Scene { get { return Application.loadedLevelName; } }
	protected static GameObject Obj(string name) { return GameObject.Find(name); }
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected static string Label(string name) { return Obj(name).GetComponent<Text>().text; }
	protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	protected static object Call(object target, string method, params object[] args)
	{
		return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
	}

	/// <summary>Menus to the gameplay scene of that level, then the tap that starts play.</summary>
	protected void Play(int mission, int level, bool tap = true)
	{
		Do("tap Play", "wait 0.2", "tap Mission " + mission, "wait 0.2", "tap Stage " + level, "tap Play", "wait 0.2");
		Assert.Equal("1", Scene);
		if (tap) Do("tap Tap To Play", "wait 0.5");
	}
}
