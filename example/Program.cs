// The host's part, in place of the engine's player and the scene files: builds levels 0 and 1 in
// code, reads a script from standard input (N runs N frames; `tap X Y ...` lifts one finger per X Y
// pair on the next frame; `space` releases the space key on the next frame) and after each step
// prints one line of what a player would see.
using System;
using System.Linq;
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Each builder's index is its level number: Application.Load(i) clears the scene and then
	/// calls all[i], so Zero must stay first and One second.
	/// </summary>
	public static readonly Action[] all = { Zero, One };

	static void Zero()
	{
		// Level 0 is this one object; LaunchLoadsTheGameAndRemovesItself expects its component
		// gone and level 1 built after a single frame.
		new GameObject("launch").AddComponent<nextSceen>();
	}

	// Positions are against the parent, in world units but for the GUI's viewport units (0 to 1).
	static GameObject Make(string name, float x, float y, float w = 1, float h = 1, Transform parent = null, bool template = false)
	{
		// With template set the object stays out of the scene, so frames never run its scripts and
		// Find never returns it; it only feeds Instantiate.
		var made = new GameObject(name, template);
		made.transform.position = new Vector3(x, y, 0);
		// Position is stored before the parent is set, so x and y are kept as given and from then
		// on read as an offset from the parent: a wall made at x 2.9 under the camera stays 2.9 to
		// its side as the camera climbs.
		made.transform.parent = parent;
		// Scale is also the box Collider2D overlaps with, so the dot's .3 by .3 is its hit box.
		made.transform.localScale = new Vector3(w, h, 1);
		return made;
	}

	/// <summary>
	/// HitTest multiplies position by Screen.width, so a button at viewport x .5 under a menu at x
	/// 0 is centred on pixel 540 and moves with the menu.
	/// </summary>
	static GUIText Text(string name, float y, Transform parent) => Make(name, .5f, y, parent: parent).AddComponent<GUIText>();

	static GUITexture Button(string name, float y, Transform parent) => Make(name, .5f, y, parent: parent).AddComponent<GUITexture>();

	static GameObject Template(string name, float side)
	{
		// The destroy component is what Seen and the tests count live copies by; the template
		// itself, being out of the scene, is never counted.
		var template = Make(name, 0, 0, side, side, template: true);
		template.AddComponent<SpriteRenderer>();
		template.AddComponent<destroy>();
		return template;
	}

	static void One()
	{
		var cam = Make("Main Camera", 0, 0);
		var camera = cam.AddComponent<Camera>();
		// A half height of 5 gives a view 10 units tall and 5.625 wide on the 1080 by 1920 screen,
		// which BackgroundFitsTheCameraView expects the background to fill.
		camera.orthographicSize = 5;
		var background = Make("background", 0, 0, parent: cam.transform);
		var backgroundRen = background.AddComponent<SpriteRenderer>();
		// Blank placeholder art: one pixel at 100 pixels a unit.
		backgroundRen.sprite = new Sprite { bounds = new Bounds { size = new Vector3(.01f, .01f, 0) } };
		background.AddComponent<size>().cam = camera;
		// Inner wall edges stand at ±2.8 and the walls rise with the camera; index 0 is the left
		// one.
		var walls = new[] { -2.9f, 2.9f }.Select(x => Make("wall", x, 0, .2f, 10, cam.transform)).ToArray();
		foreach (var side in walls)
		{
			side.AddComponent<Collider2D>();
			side.AddComponent<wall>();
		}

		var dot = Make("dot", 0, 0, .3f, .3f);
		// Heading 90 turns Translate along x into straight up: cos 90 is 0 and sin 90 is 1, so a
		// step of (.3, 0) moves the dot (0, .3).
		dot.transform.localEulerAngles = new Vector3(0, 0, 90);
		dot.AddComponent<SpriteRenderer>();
		dot.AddComponent<Collider2D>();
		var player = dot.AddComponent<move>();
		var cube = Template("cube", .5f);
		cube.AddComponent<Collider2D>();
		Make("power up", -1.5f, 16, .5f, .5f).AddComponent<Collider2D>();

		var menu = Make("start screen", 0, 0).AddComponent<startScreen>();
		menu.text = Text("title", .8f, menu.transform);
		menu.playButton = Button("play", .5f, menu.transform);
		menu.leaderBoardButton = Button("leaderboard", .2f, menu.transform);
		menu.background = background;
		menu.score = Make("score box", 0, 0);
		menu.score.AddComponent<SpriteRenderer>();
		var score = Text("score", .93f, null);
		var tapToStart = Text("tap to start", .3f, null);
		menu.scoreText = score.gameObject;
		menu.tapToStart = tapToStart.gameObject;
		// Find and FindObjectsOfType skip inactive objects, so these three run no script until
		// something shows them.
		foreach (var hidden in new[] { menu.score, menu.scoreText, menu.tapToStart })
			hidden.SetActive(false);

		var counter = cam.AddComponent<position>();
		counter.wallLeft = walls[0];
		counter.wallRight = walls[1];
		counter.move = player;
		counter.cube = cube;
		counter.background = background;
		counter.scoreBox = menu.score;
		counter.scoreText = score;
		counter.text = tapToStart;
		counter.spriteRen = backgroundRen;

		// Game over starts at viewport x 1, off to the right, and is expected at 0 once a run has
		// ended.
		var over = Make("game over", 1, 0).AddComponent<gameOver>();
		over.playAgainButton = Button("play again", .5f, over.transform);
		over.leaderBoardButton = Button("game over leaderboard", .2f, over.transform);
		over.title = Text("game", .85f, over.transform);
		over.titleTwo = Text("over", .75f, over.transform);
		over.c = Text("best", .25f, over.transform);
		over.score = Text("final score", .35f, over.transform);
		over.position = counter;
		over.move = player;

		var sound = new GameObject("music");
		var begin = sound.AddComponent<AudioSource>();
		sound.AddComponent<music>().begin = begin;
		player.cam = cam;
		// Trail copies come from these templates, so they are named line(Clone) and circle(Clone),
		// the names Seen and the tests count.
		player.line = Template("line", .1f);
		player.circle = Template("circle", .1f);
		player.startScreen = menu;
		player.begin = begin;
		player.loop = sound.AddComponent<AudioSource>();
	}
}

public static class Program
{
	/// <summary>
	/// In level 0 there is no dot, so only frame and level are printed.
	/// </summary>
	static string Seen(int frame)
	{
		string seen = $"frame {frame} level {Application.loadedLevel}";
		var dot = GameObject.Find("dot");
		if (dot == null)
			return seen;
		var player = (move)dot.GetComponent(typeof(move));
		var counter = (position)GameObject.Find("Main Camera").GetComponent(typeof(position));
		var over = (gameOver)GameObject.Find("game over").GetComponent(typeof(gameOver));
		var alive = UnityEngine.Object.FindObjectsOfType(typeof(destroy)).Cast<Component>().Select(c => c.gameObject.name).ToArray();
		Vector3 at = dot.transform.position;
		return seen + $" | menu x {GameObject.Find("start screen").transform.position.x:0.00}"
			+ $" | dot ({at.x:0.00}, {at.y:0.00}) heading {dot.transform.localEulerAngles.z}"
			+ $" | score {counter.scoreText.text ?? "-"} shield {(player.powerUp ? "on" : "off")}"
			+ $" | game over {(player.gameOver ? "yes" : "no")} screen x {over.transform.position.x:0.00} shows {over.score.text ?? "-"}"
			+ $" | cubes {alive.Count(n => n == "cube")} segments {alive.Count(n => n == "line(Clone)")}"
			+ $" | music{(player.begin.isPlaying ? " begin" : "")}{(player.loop.isPlaying ? " loop" : "")}"
			+ $" | best {PlayerPrefs.GetInt("score")} loses {PlayerPrefs.GetInt("loses")}";
	}

	public static void Main()
	{
		Application.levels = Levels.all;
		// Level 0 is built before any frame runs; its launch then moves play to level 1.
		Application.Load(0);
		int frame = 0;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			// tap and space each run one frame; a bare number runs that many, and any other word
			// makes int.Parse throw, which ends the program.
			int frames = 1;
			// words.Length / 2 gives the finger count: tap 300 500 is one finger at (300, 500),
			// tap 300 500 800 500 two. RunFrame clears touches and keyUp at its end, so each lasts
			// one frame.
			if (words[0] == "tap")
				Input.touches = Enumerable.Range(0, words.Length / 2).Select(i => new Touch
				{
					position = new Vector2(float.Parse(words[2 * i + 1]), float.Parse(words[2 * i + 2])),
					phase = TouchPhase.Ended
				}).ToArray();
			else if (words[0] == "space")
				Input.keyUp = "space";
			else
				frames = int.Parse(words[0]);
			// frame counts every frame run so far, so the printed number is the total after this
			// step; nothing is printed between its frames.
			for (; frames > 0; frames--, frame++)
				Application.RunFrame();
			Console.WriteLine(Seen(frame));
		}
	}
}
