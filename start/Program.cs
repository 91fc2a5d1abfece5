// The start does Unity's part: it builds scenes 0 to 2 and plays a frame a typed line (README.md).
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Boots once, then plays each input line as a command until Quit has been called or the input
	/// ends, when ReadLine gives null.
	/// </summary>
	public static void Main()
	{
		Launch();
		for (string line; !Application.quit && (line = Console.ReadLine()) != null;) Play(line);
	}

	/// <summary>
	/// Boot keeps Build and loads scene 0 through it; each later LoadLevel drops the scene's
	/// objects and calls Build again with the new index.
	/// </summary>
	public static void Launch() => Engine.Boot(Build);

	static Texture2D Blank(string name) => new() { name = name };
	static GUISkin Skin(params string[] styles) => new() { customStyles = styles.Select(s => new GUIStyle { name = s }).ToArray() };
	/// <summary>
	/// Areas are GUI pixels with y down on the fixed 800 by 480 screen; the hunt's four split it
	/// into move (lower left), zoom (upper left), aim (middle) and shoot (upper right).
	/// </summary>
	static TouchScreenVal Area(float x, float y, float width, float height, string image) => new() { areaOnScreen = new(x, y, width, height), img = Blank(image) };

	static Transform Point(float x, float z)
	{
		Transform point = new GameObject("point").transform;
		point.position = new(x, 0, z);
		return point;
	}

	static void Build(int scene)
	{
		Console.WriteLine("scene " + scene);
		if (scene == 0)
		{
			FirstSceneScript menu = new GameObject("Menu").AddComponent<FirstSceneScript>();
			// A button shows in Show's output as its style's name followed by its text; the empty
			// names only hold later styles at their index.
			menu.skin = Skin("play", "more", "", "quit", "stay");
			menu.backgroung = Blank("menu");
			menu.btnExit = Blank("quit box");
			return;
		}
		if (scene == 1)
		{
			SecondSceneScript select = new GameObject("Levels").AddComponent<SecondSceneScript>();
			select.skin = Skin("level");
			select.backgroung = Blank("levels");
			return;
		}
		// Named Player because AttackOnPlayer and RadarSystem look it up by that name.
		GameObject player = new("Player");
		player.AddComponent<Camera>();
		player.AddComponent<FPSController>();
		player.AddComponent<GunHanddle>().guns = new[] { new GameObject("rifle") };
		FPSInputController input = player.AddComponent<FPSInputController>();
		input.touchMove = Area(0, 240, 300, 240, "move");
		input.touchZoom = Area(0, 0, 300, 240, "zoom");
		input.touchAim = Area(300, 0, 300, 480, "aim");
		input.touchShoot = Area(600, 0, 200, 190, "shoot");
		input.skin = Skin("", "", "", "shoot", "zoom");

		GameObject deer = new("deer") { tag = "stag" };
		// Out of the scene list, its own scripts never run and no Find, tag search or raycast sees
		// it.
		GameObject.scene.Remove(deer); // a prefab
		// Physics.Raycast only hits objects with a SphereCollider, so this makes the deer
		// shootable.
		deer.AddComponent<SphereCollider>().radius = 1;
		deer.AddComponent<Animation>();
		deer.AddComponent<PatrolBehavior>();
		deer.AddComponent<AttackOnPlayer>();
		GameObject level = new("Level");
		GeneratePoints spawner = level.AddComponent<GeneratePoints>();
		spawner.generateObject = deer;
		spawner.generatingPoints = new[] { Point(-20, 25), Point(20, 25) };
		spawner.patrolPoints = new GeneratePoints.PatrolPoints[] { new() { points = new[] { Point(0, 20), Point(0, 30) } }, new() { points = new[] { Point(-10, 40), Point(10, 40) } } };
		spawner.walkAnimationList = new[] { new AnimationClip { name = "walk" } };
		spawner.walkSpeed = 5;

		MainGame main = level.AddComponent<MainGame>();
		main.redar = new GameObject("Radar").AddComponent<RadarSystem>();
		main.redar.back = Blank("radar");
		main.redar.blip = Blank("blip");
		main.skin = Skin("next", "restart", "menu", "", "", "resume");
		main.buttonPause = Blank("paused");
		main.buttonCleared = Blank("cleared");
	}

	public static void Play(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Touch positions have y up, while click positions are GUI coordinates with y down; touch
		// 100 100 falls at GUI y 380, inside the move area.
		Vector2 At() => new(float.Parse(word[1]), float.Parse(word[2]));
		// Each command but show and wait sets input for one frame and runs that frame, which then
		// clears keys, buttons and the click; an empty or unknown line just runs a frame.
		switch (word.FirstOrDefault())
		{
			case "show": Show(); return;
			// Seconds times 60 frames, rounded: wait 0.1 runs 6 frames.
			case "wait": for (int i = (int)Math.Round(float.Parse(word[1]) * 60); i > 0; i--) Engine.Frame(); return;
			case "click": Input.click = At(); break;
			case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(word[1])); break;
			case "hold": Input.buttons.Add(word[1]); break;
			case "lift": Input.touches.ForEach(t => t.phase = TouchPhase.Ended); break;
			case "touch":
				// Only one finger exists, at index 0 with fingerId 0: the first touch line begins
				// it, later ones move it, and lift ends it so Frame removes it after scripts saw
				// Ended.
				if (Input.touchCount == 0) Input.touches.Add(new Touch { phase = TouchPhase.Began });
				else Input.touches[0].phase = TouchPhase.Moved;
				Input.touches[0].position = At();
				break;
		}
		Engine.Frame();
	}

	static void Show()
	{
		Console.WriteLine("scene " + Engine.scene);
		GUI.drawn.ForEach(Console.WriteLine);
		GameObject player = GameObject.Find("Player");
		if (player == null) return;
		Camera camera = player.GetComponent<Camera>();
		Console.WriteLine($"camera at {camera.transform.position} turned {camera.transform.eulerAngles} field of view {camera.fieldOfView}");
		foreach (GameObject gun in player.GetComponent<GunHanddle>().guns) Console.WriteLine($"gun {gun.name} shown: {gun.activeSelf}");
		foreach (GameObject deer in GameObject.FindGameObjectsWithTag("stag"))
			Console.WriteLine($"deer at {deer.transform.position} turned {deer.transform.eulerAngles.y:F0} playing {deer.GetComponent<Animation>().clip?.name}");
	}
}
