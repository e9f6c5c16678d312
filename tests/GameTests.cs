/*
 * Drives the two levels through the engine's frame loop and checks what the game does. Open builds
 * a level, Tap hands in fingers for one frame and runs it, and Frames runs more. Each test then
 * finds components by the names Levels gives them and asserts on positions, texts, colours, counts
 * of live spawned copies and saved values. Engine state is static, so saved values and Time.time
 * carry over from test to test, which is why tests read the loss count first and compare against
 * it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as in the engine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// centre hits the play and play-again buttons, whose 720 pixel inset spans x 180 to 900 and y
	/// 600 to 1320 around pixel (540, 960); aside at y 500 falls below that and left of the
	/// leaderboard button's x 360 to 720.
	/// </summary>
	static readonly Vector2 centre = new Vector2(540, 960), aside = new Vector2(300, 500);

	static void Open(int level)
	{
		Application.levels = Levels.all;
		Application.Load(level);
	}

	static void Frames(int count)
	{
		for (; count > 0; count--)
			Application.RunFrame();
	}

	/// <summary>
	/// RunFrame clears the touches at its end, so each finger lasts one frame.
	/// </summary>
	static void Tap(params Vector2[] fingers)
	{
		Input.touches = fingers.Select(at => new Touch { position = at, phase = TouchPhase.Ended }).ToArray();
		Application.RunFrame();
	}

	static T Find<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));

	static int Alive(string name) =>
		UnityEngine.Object.FindObjectsOfType(typeof(destroy)).Cast<Component>().Count(c => c.gameObject.name == name);

	static bool Alive(GameObject spawned) =>
		UnityEngine.Object.FindObjectsOfType(typeof(destroy)).Cast<Component>().Any(c => c.gameObject == spawned);

	// Level 1 with the menu gone and no turn yet.
	static move Play()
	{
		Open(1);
		// The centre tap presses play; 15 more frames let the menu slide off before any turn.
		Tap(centre);
		Frames(15);
		return Find<move>("dot");
	}

	// The walls below the dot: it may fly on, and cubes spawn behind it.
	static position WallsAway()
	{
		var counter = Find<position>("Main Camera");
		// The walls are the camera's children, so adding to position shifts their stored offset:
		// they keep following the camera 50 units below and never meet the dot.
		foreach (var side in new[] { counter.wallLeft, counter.wallRight })
			side.transform.position += new Vector3(0, -50, 0);
		return counter;
	}

	[Fact]
	public void LaunchLoadsTheGameAndRemovesItself()
	{
		Open(0);
		var launch = GameObject.Find("launch");
		Application.RunFrame();
		// The destroy pass runs before the pending level load in the same frame, so both show
		// after one frame.
		Assert.Null(launch.GetComponent(typeof(nextSceen)));
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("dot"));
	}

	[Fact]
	public void StartMenuSizesSeedsAndSlidesAwayOnPlay()
	{
		PlayerPrefs.SetInt("score", 7);
		Open(1);
		Application.RunFrame();
		var menu = Find<startScreen>("start screen");
		Rect board = menu.leaderBoardButton.pixelInset, play = menu.playButton.pixelInset;
		// Insets are centred on the element: x and y are minus half of width and height.
		Assert.Equal((-180f, -108f, 360f, 216f), (board.x, board.y, board.width, board.height));
		Assert.Equal((-360f, -360f, 720f, 720f), (play.x, play.y, play.width, play.height));
		Assert.Equal(135, menu.text.fontSize);
		Assert.Equal(7, PlayerPrefs.GetInt("score"));
		foreach (var key in new[] { "loses", "playes", "achveOne", "achveTwo", "achveThree", "achveFour", "achveFive" })
			Assert.True(PlayerPrefs.HasKey(key));
		Assert.Equal(0, PlayerPrefs.GetInt("achveFive"));

		// The play tap moves the menu .02 left on that same frame, while the score box is still
		// hidden.
		Tap(centre);
		Assert.Equal(-.02f, menu.transform.position.x, 4);
		Assert.Null(GameObject.Find("score box"));
		Frames(12);
		Assert.True(menu.start);
		Assert.True(menu.transform.position.x < -.225f);
		Assert.All(new[] { "score box", "score", "tap to start" }, shown => Assert.NotNull(GameObject.Find(shown)));
	}

	[Fact]
	public void SteeringFlipsTheHeadingAndLeavesATrail()
	{
		var dot = Play();
		Vector3 from = dot.transform.position;
		Tap(aside);
		// One step at heading 90 is .3 straight up, and the camera's y follows the dot exactly.
		Assert.Equal(from.y + .3f, dot.transform.position.y, 4);
		Assert.Equal(dot.transform.position.y, GameObject.Find("Main Camera").transform.position.y);
		Assert.Equal(135, dot.rot);
		Assert.True(dot.loop.isPlaying);
		Assert.Equal(1, Alive("line(Clone)"));
		Assert.Equal(1, Alive("circle(Clone)"));

		from = dot.transform.position;
		float length = dot.curLine.transform.localScale.y;
		Application.RunFrame();
		// At heading 135 a .3 step moves x by .3 times cos 135, about -.212, and the segment grows
		// by .6.
		Assert.Equal(from.x - .3f * MathF.Sqrt(.5f), dot.transform.position.x, 4);
		Assert.Equal(length + .6f, dot.curLine.transform.localScale.y, 4);

		Input.keyUp = "space";
		Application.RunFrame();
		Assert.Equal(45, dot.rot);
		Assert.Equal(2, Alive("line(Clone)"));
	}

	[Fact]
	public void ScoreCountsAndCubesSpawnAfterTwoSeconds()
	{
		Play();
		var counter = WallsAway();
		Tap(aside);
		// At 60 frames a second, one second of play makes the score 1 and fades the hint out.
		Frames(60);
		Assert.Equal("1", counter.scoreText.text);
		Assert.Equal(0, counter.text.color.a);
		// No cube 110 frames after the turn frame, one or two by 130: the first spawn comes near
		// two seconds.
		Frames(50);
		Assert.Equal(0, Alive("cube"));
		Frames(20);
		Assert.InRange(Alive("cube"), 1, 2);
		Frames(62);
		Assert.InRange(Alive("cube"), 3, 6);

		Transform box = counter.scoreBox.transform, back = counter.background.transform;
		Assert.Equal((back.localScale.x / 600, back.localScale.x / 800), (box.localScale.x, box.localScale.y));
		float y = back.position.y;
		Application.RunFrame();
		Assert.Equal(y + 10 / 1.5f, box.position.y, 4);
		SpriteRenderer backRen = counter.spriteRen;
		Assert.Equal(1, backRen.color.b);
		// Above 20 the background loses blue and green, above 40 red too.
		counter.score = 20.5;
		Application.RunFrame();
		Assert.True(backRen.color.b < 1 && backRen.color.g < 1 && backRen.color.r == 1);
		counter.score = 40.5;
		Application.RunFrame();
		Assert.True(backRen.color.r < 1);
	}

	[Fact]
	public void SpawnsGoAfterSixSecondsAndLateCubesShuffle()
	{
		var dot = Play();
		var counter = WallsAway();
		Tap(aside);
		GameObject segment = dot.curLine, joint = dot.curCircle;
		// The 370 frames straddle six seconds of 360 frames, between the alive and gone checks.
		Frames(350);
		Assert.True(Alive(segment) && Alive(joint));
		Frames(20);
		Assert.False(Alive(segment) || Alive(joint));

		var cube = GameObject.Find("cube");
		Frames(100);
		Assert.True(Alive(cube));
		Frames(20);
		Assert.False(Alive(cube));

		// With rand 5 the last cube keeps still until the score reaches 16, then steps .25 a frame
		// and turns back after 18 more frames.
		var mover = UnityEngine.Object.FindObjectsOfType(typeof(destroy)).Cast<destroy>().Last(c => c.gameObject.name == "cube");
		Application.RunFrame();
		mover.rand = 5;
		float x = mover.transform.position.x;
		Application.RunFrame();
		Assert.Equal(x, mover.transform.position.x);
		counter.score = 16;
		Application.RunFrame();
		Assert.Equal(x + .25f, mover.transform.position.x, 4);
		Frames(18);
		x = mover.transform.position.x;
		Application.RunFrame();
		Assert.Equal(x - .25f, mover.transform.position.x, 4);
	}

	[Fact]
	public void WallsEndTheRunAndAPowerUpShieldsForTenSeconds()
	{
		var dot = Play();
		dot.begin.Stop();
		// Heading 135 carries the dot left about .212 a frame; its .3 box meets the left wall's .2
		// box once their centres are under .25 apart, which the test expects within 15 frames.
		Tap(aside);
		Frames(15);
		Assert.True(dot.gameOver);
		Assert.False(dot.loop.isPlaying);
		Assert.True(dot.begin.isPlaying);

		dot = Play();
		WallsAway();
		Tap(aside);
		// Placed .2 off on each axis, the boxes overlap: .4 is under .3 + .5.
		GameObject.Find("power up").transform.position = dot.transform.position + new Vector3(-.2f, .2f, 0);
		Frames(2);
		var ren = new[] { dot.curLine, dot.curCircle, dot.gameObject }.Select(o => (SpriteRenderer)o.GetComponent(typeof(SpriteRenderer))).ToArray();
		Assert.True(dot.powerUp);
		Assert.Equal((0f, .5f, 0f, .5f, 0f, 1f), (ren[0].color.r, ren[0].color.a, ren[1].color.r, ren[1].color.a, ren[2].color.r, ren[2].color.a));
		// The shield holds at 587 frames and is off by 602, around the ten seconds of 600 frames.
		Frames(585);
		Assert.True(dot.powerUp);
		Frames(15);
		Assert.False(dot.powerUp);
		Assert.Equal((1f, 1f, 1f), (ren[0].color.r, ren[0].color.a, ren[2].color.r));
	}

	[Fact]
	public void GameOverSlidesInSavesTheBestAndPlaysAgain()
	{
		PlayerPrefs.SetInt("score", 3);
		var dot = Play();
		int loses = PlayerPrefs.GetInt("loses");
		// 7.2 shows as 7 and beats the saved best of 3.
		Find<position>("Main Camera").score = 7.2;
		Tap(aside);
		while (!dot.gameOver)
			Application.RunFrame();
		var over = Find<gameOver>("game over");
		Application.RunFrame();
		Assert.Equal(.98f, over.transform.position.x, 4);
		Assert.Equal("7", over.score.text);
		Frames(51);
		Assert.Equal(0, over.transform.position.x);
		Assert.Equal(7, PlayerPrefs.GetInt("score"));
		Assert.Equal(loses + 1, PlayerPrefs.GetInt("loses"));

		// Play again builds a fresh level, so a new move is found while saved values stay.
		Tap(centre);
		Assert.NotSame(dot, Find<move>("dot"));
		Assert.False(Find<move>("dot").gameOver);
		Assert.Equal((7, loses + 1), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("loses")));
	}

	[Fact]
	public void MusicPlaysItsSourceOnce()
	{
		Open(1);
		Application.RunFrame();
		var begin = Find<music>("music").begin;
		Assert.True(begin.isPlaying);
		begin.Stop();
		Application.RunFrame();
		Assert.False(begin.isPlaying);
	}

	[Fact]
	public void BackgroundFitsTheCameraView()
	{
		Open(1);
		Application.RunFrame();
		Vector3 scale = GameObject.Find("background").transform.localScale;
		Assert.Equal(5.625f / .01f + .01f, scale.x, 2);
		Assert.Equal(10 / .01f + .1f, scale.y, 2);
	}

	[Fact]
	public void ACollisionOnAWallFreezesPlayTime()
	{
		TextWriter console = Console.Out, log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Play();
			var counter = WallsAway();
			Tap(aside);
			GameObject.Find("wall").SendMessage("OnCollisionEnter", new Collision());
			double score = counter.score;
			Frames(5);
			// A timeScale of 0 makes deltaTime 0, so Time.time stops and the score holds.
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(score, counter.score);
			Assert.Equal("k", log.ToString().Trim());
		}
		finally
		{
			// timeScale is static, so it is put back for the tests that follow.
			Time.timeScale = 1;
			Console.SetOut(console);
		}
	}

	[Fact]
	public void TapsAwayWithTwoFingersOrUnderTheMenuTurnNothing()
	{
		Open(1);
		Application.RunFrame();
		var dot = Find<move>("dot");
		var menu = Find<startScreen>("start screen");
		Tap(new Vector2(100, 100));
		Frames(3);
		Assert.Equal(0, menu.transform.position.x);
		Tap(centre);
		// An aside tap right after play, with the menu still moving, does not start the run.
		Tap(aside);
		Assert.False(dot.start);
		Frames(15);
		// Two fingers at once turn nothing and leave no segment.
		Tap(aside, new Vector2(800, 500));
		Assert.False(dot.start);
		Assert.Equal(0, Alive("line(Clone)"));
	}

	[Fact]
	public void CubesEndTheRunUnlessShielded()
	{
		var dot = Play();
		WallsAway();
		Tap(aside);
		Frames(130);
		var cube = GameObject.Find("cube").transform;
		dot.powerUp = true;
		cube.position = dot.transform.position;
		Application.RunFrame();
		Assert.False(dot.gameOver);
		dot.powerUp = false;
		// Moving the cube off for a frame drops the pair from the contact set; without that,
		// OnTriggerEnter2D would not be sent again for the same pair.
		cube.position = dot.transform.position + new Vector3(0, 5, 0);
		Application.RunFrame();
		cube.position = dot.transform.position;
		Application.RunFrame();
		Assert.True(dot.gameOver);
	}

	[Fact]
	public void ALowerRunKeepsTheBestAndCountsOneLoss()
	{
		PlayerPrefs.SetInt("score", 9);
		Play();
		int loses = PlayerPrefs.GetInt("loses");
		Tap(aside);
		// The walls end this run within 100 frames, short of 9, so the best stays and one loss is
		// added.
		Frames(100);
		Assert.Equal((9, loses + 1), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("loses")));
	}
}
