// Stand-in for the Unity editor's part: builds the scenes that the scripts load by name
// and plays them, typed lines for the mouse and the buttons, printed lines for the screen.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static void Main ()
	{
		Console.WriteLine (Begin ());
		string line;
		// Stops when a script calls Application.Quit, as the QuitGame button does, or when input
		// ends.
		while (Application.isPlaying && (line = Console.ReadLine ()) != null)
			Console.WriteLine (Play (line));
	}

	public static string Begin ()
	{
		// Set before the first LoadLevel, because Step calls the loader at its end to build the
		// scene.
		Application.loader = Build;
		Application.LoadLevel ("startmenu");
		// LoadLevel only records the name; this Step builds the menu, and its Start waits for the
		// next Step.
		Application.Step ();
		return Screen ();
	}

	// the scenes "startmenu", "DiffSelect" and "Game Over" are menus; "Scene1" is the game
	static void Build (string level)
	{
		if (level != "Scene1") {
			new GameObject ("SoundPlayer").AddComponent<AudioSource> ();
			new GameObject ("Menu").AddComponent<MenuStart> ();
			return;
		}
		var field = new GameObject ("MainField");
		field.AddComponent<Renderer> ();
		field.AddComponent<ColourChange> ();
		var shapeList = new GameObject ("ShapeList").transform;
		var camera = new GameObject ("Main Camera");
		for (int i = 0; i < 5; i++)
			camera.AddComponent<AudioSource> ();
		var game = camera.AddComponent<GameController> ();
		game.outlineList = new GameObject ("OutlineList").transform;
		game.shapeList = shapeList;
		game.fieldTrans = field.transform;
		game.MCamera = camera;
		camera.AddComponent<CameraMovementScript> ().generateObject = shapeList;
		camera.AddComponent<RaycastScript> ();
		camera.AddComponent<Throb> ().rotChange = 14.4f;
		var text = new GameObject ("Score").AddComponent<Text> ();
		text.gameObject.AddComponent<score> ();
	}

	// a button in a menu, clicked in a frame after the menu's start; "X [N]" in the game: the mouse moved X in each of N frames, then a frame that shows the turn
	public static string Play (string line)
	{
		var menu = GameObject.Find ("Menu");
		if (menu != null) {
			// DeclaredOnly keeps inherited public members, such as GetComponent, from passing as
			// buttons.
			var button = typeof (MenuStart).GetMethod (line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (button == null)
				return "no such button: " + line;
			// This frame runs the new menu's Start; the frame after the click loads any scene the
			// button asked for.
			Application.Step ();
			button.Invoke (menu.GetComponent<MenuStart> (), null);
			Application.Step ();
			return Screen ();
		}
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		// With one word frames stays 1; an N of zero or less moves nothing, though the closing
		// frame still runs.
		if (words.Length is 0 or > 2 || !float.TryParse (words[0], out float x) || words.Length == 2 && !int.TryParse (words[1], out frames))
			return "usage: X [N], the mouse moved X along \"Mouse X\" in each of N frames of 0.02 s";
		Input.axes["Mouse X"] = x;
		for (int i = 0; i < frames; i++)
			Application.Step ();
		Input.axes["Mouse X"] = 0;
		Application.Step ();
		return Screen ();
	}

	static string Screen ()
	{
		var camera = GameObject.Find ("Main Camera");
		if (camera == null)
			return Application.loadedLevelName;
		var shapeList = GameObject.Find ("ShapeList").transform;
		var colour = GameObject.Find ("MainField").GetComponent<Renderer> ().material.color;
		return $"{Application.loadedLevelName}: score {GameObject.Find ("Score").GetComponent<Text> ().text}, lives {Variables.lives}, angle {shapeList.eulerAngles.z:0.#}, "
			+ $"locked {camera.GetComponent<CameraMovementScript> ().locked}, pieces {shapeList.Cast<Transform> ().Count ()}, "
			+ $"colour {colour.r:0.##} {colour.g:0.##} {colour.b:0.##}, camera {-camera.transform.position.z:0.##}";
	}
}
