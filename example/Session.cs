using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player's typed input, one line at a time, delivered the way the engine would: a tap on a
/// shown button, pressing and releasing one, the Escape key, time passing, and a look at the screen.
/// </summary>
public static class Session
{
	const string HELP = "Commands: tap <button>, press <button>, release <button>, escape, wait <seconds>, screen";

	/// <summary>Loads the first scene and runs it until its scripts have started.</summary>
	public static void Start()
	{
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		Engine.Frame();
		Engine.Frame();
	}

	public static void Run(TextReader input)
	{
		string line;
		while (!Engine.quit && (line = input.ReadLine()) != null) Do(line);
	}

	public static void Do(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) return;
		Console.WriteLine("> " + line);
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space);
		string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
		int loads = Engine.scenesLoaded;
		float seconds;
		switch (verb)
		{
			case "tap":
			case "press":
			case "release":
				Button button = Find(arg);
				if (button == null) Console.WriteLine("No button '" + arg + "' to tap on screen");
				else if (!button.Tappable) Console.WriteLine("'" + arg + "' can't be tapped now");
				else if (verb == "tap") button.Click();
				else if (verb == "press") button.Press();
				else button.Release();
				Engine.Frame();
				break;
			case "escape":
				Input.Press(KeyCode.Escape);
				Engine.Frame();
				break;
			case "wait":
				if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Engine.Run(seconds);
				else Console.WriteLine(HELP);
				break;
			case "screen":
				Show();
				break;
			default:
				Console.WriteLine(HELP);
				break;
		}
		// A scene loaded by this command starts its scripts before the next input.
		if (Engine.scenesLoaded != loads) Engine.Frame();
	}

	/// <summary>The shown button of that name that is drawn last, so on top, one that can be tapped
	/// first. A shown panel with a CanvasGroup that blocks taps covers what was drawn before it.</summary>
	static Button Find(string name)
	{
		GameObject canvas = GameObject.Find("Canvas");
		return canvas == null ? null : Find(canvas.transform, name, null);
	}

	static Button Find(Transform t, string name, Button found)
	{
		if (!t.gameObject.activeInHierarchy) return found;
		CanvasGroup group = t.gameObject.GetComponent<CanvasGroup>();
		if (group != null && group.blocksRaycasts && group.alpha > 0) found = null;
		Button b = t.gameObject.GetComponent<Button>();
		if (b != null && t.gameObject.name == name && (found == null || b.Tappable || !found.Tappable)) found = b;
		for (int i = 0; i < t.childCount; i++) found = Find(t.GetChild(i), name, found);
		return found;
	}

	/// <summary>Prints the shown panels with their labels and buttons.</summary>
	public static void Show()
	{
		Console.WriteLine("Scene " + Application.loadedLevelName + (Time.timeScale == 0 ? " (time stopped)" : ""));
		GameObject canvas = GameObject.Find("Canvas");
		if (canvas != null)
			for (int i = 0; i < canvas.transform.childCount; i++) Show(canvas.transform.GetChild(i), "  ");
		if (AllAds.instance != null && AllAds.instance.banner.IsOnScreen) Console.WriteLine("  (ad banner at the bottom)");
	}

	static void Show(Transform t, string indent)
	{
		GameObject go = t.gameObject;
		CanvasGroup group = go.GetComponent<CanvasGroup>();
		if (!go.activeSelf || (group != null && group.alpha == 0)) return;
		Button button = go.GetComponent<Button>();
		Text text = go.GetComponent<Text>();
		Image image = go.GetComponent<Image>();
		string line = t.childCount > 0 ? go.name : null;
		if (button != null) line = "[" + go.name + "]" + (image != null && image.sprite ? " " + image.sprite.name : "") + (button.interactable ? "" : " (locked)");
		else if (text != null) line = go.name + ": " + text.text;
		else if (image != null) line = go.name + (image.color.g == 0 ? " (red)" : "");
		if (line == null) return;
		Console.WriteLine(indent + line);
		if (button == null)
			for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
	}
}
