// The example does the engine's part: it builds the scenes that scene files would hold, feeds keys,
// clicks and UI buttons from standard input, and prints the state as text after each command.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Build index of the scene built last; Status shows the menu text for 0 and the table text for
	/// any other index.
	/// </summary>
	public static int Scene;
	/// <summary>
	/// Type names of the scripts put on the left and right paddles. Paddle looks them up in the
	/// assembly that defines paddle, so each must name a paddle subclass there.
	/// </summary>
	public static string Left = "playpaddle", Right = "compaddle";

	public static void Main(string[] args)
	{
		Left = args.ElementAtOrDefault(0) ?? Left;
		Right = args.ElementAtOrDefault(1) ?? Right;
		bool quit = false;
		// Quit raises this event, which ends the loop after the current command and prints quit
		// instead of the status.
		Application.quitting += () => quit = true;
		SceneManager.builder = Build;
		SceneManager.LoadScene(0);
		Console.WriteLine(Status());
		for (string line; !quit && (line = Console.ReadLine()) != null;)
		{
			Do(line);
			Console.WriteLine(quit ? "quit" : Status());
		}
	}

	/// <summary>run N [KEY ...], click X Y, or button Class.Method.</summary>
	public static void Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "run":
				// Keys go into both sets. Frame clears pressed after the first frame, and held is
				// cleared after all N frames, so "run 10 W" reads as a press in frame one and as a
				// hold for ten frames. A name that is not a KeyCode throws.
				var keys = words.Skip(2).Select(Enum.Parse<KeyCode>).ToList();
				Input.held.UnionWith(keys);
				Input.pressed.UnionWith(keys);
				// With N of 0 no frame runs, so the keys stay pressed into the first frame of the
				// next command.
				for (int i = int.Parse(words[1]); i > 0; i--) Engine.Frame();
				Input.held.Clear();
				break;
			case "click":
				// The position is in world units, because the stub camera passes it through
				// unchanged; clicked lasts one frame.
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				Input.clicked = true;
				Engine.Frame();
				break;
			case "button":
				var call = words[1].Split('.');
				// Finds the first active component of the named type; the method must be public
				// and take no parameters.
				var script = Object.FindObjectOfType(typeof(paddle).Assembly.GetType(call[0]));
				script.GetType().GetMethod(call[1]).Invoke(script, null);
				Engine.Frame();
				break;
		}
	}

	public static string Status()
	{
		var mode = ButtonJudge.IsPVE ? "PVE" : "PVP";
		if (Scene == 0) return $"scene 0, mode {mode}, panel {Shown(Object.FindObjectOfType<LoadGame1>().gb)}";
		var game = Object.FindObjectOfType<GameManager>();
		var ball = game.ball.transform.position;
		return $"scene {Scene}, mode {mode}, ball ({ball.x:0.00}, {ball.y:0.00}), paddles {game.playerPaddle.transform.position.y:0.00} {game.computerPaddle.transform.position.y:0.00}, "
			+ $"score {game.playerScoreText.text}:{game.computerScoreText.text}, winner '{game.winnerText.text}', timeScale {Time.timeScale}, pause menu {Shown(game.pauseMenuUI[0])}";
	}

	static string Shown(GameObject item) => item.activeSelf ? "shown" : "hidden";

	/// <summary>Scene 0 is the menu, any other the table, on a 20 x 10 field centred at the origin.</summary>
	public static void Build(int index)
	{
		Scene = index;
		var buttons = new GameObject("buttons");
		var panel = Hidden("panel");
		buttons.AddComponent<LoadGame1>().gb = panel;
		if (index == 0)
		{
			var judge = buttons.AddComponent<ButtonJudge>();
			judge.buttonTag = "PVE";
			judge.buttonTag2 = "PVP";
			// The 2 x 1 boxes at x -2 and 2 cover clicks at (-2, 0) and (2, 0), while (0, 3) lies
			// in neither; their tags match judge.buttonTag and judge.buttonTag2.
			Box("PVE", -2, 0, 2, 1).tag = "PVE";
			Box("PVP", 2, 0, 2, 1).tag = "PVP";
			return;
		}
		buttons.AddComponent<loadgame2>();
		// Walls at y ±5.5, 1 thick, have inner edges at ±5, which bound the field's height; at 22
		// wide they reach the goals' outer edges at ±11.
		foreach (var y in new[] { 5.5f, -5.5f })
		{
			var wall = Box("wall", 0, y, 22, 1);
			wall.tag = "Wall";
			wall.AddComponent<bouncySurface>();
		}
		var ballBody = Box("ball", 0, 0, 0.5f, 0.5f).AddComponent<Rigidbody2D>();
		var game = new GameObject("GameManager").AddComponent<GameManager>();
		game.ball = ballBody.gameObject.AddComponent<ball>();
		game.ball.speed = 300;
		game.ball.time = 1;
		// Paddles stand 1.5 inside the field's ends at x ±10.
		game.playerPaddle = Paddle(Left, -8.5f, ballBody);
		game.computerPaddle = Paddle(Right, 8.5f, ballBody);
		game.playerScoreText = Text("0");
		game.computerScoreText = Text("0");
		game.winnerText = Text("");
		game.pauseMenuUI = new[] { Hidden("resume"), Hidden("to menu") };
		new GameObject("pause").AddComponent<PauseMenu>().pauseMenuUI = game.pauseMenuUI;
		// Each goal is 1 wide and sits just outside one end; the left one spans x -11 to -10 and
		// scores for the right side.
		Goal(-10.5f, game.ComputerScores);
		Goal(10.5f, game.PlayerScores);
		var music = new GameObject("music");
		music.AddComponent<AudioSource>();
		music.AddComponent<Music>().music = Resources.Load<AudioClip>("music");
	}

	static GameObject Box(string name, float x, float y, float width, float height)
	{
		var box = new GameObject(name);
		box.transform.position = new Vector3(x, y, 0);
		box.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return box;
	}

	static GameObject Hidden(string name)
	{
		var item = new GameObject(name);
		item.SetActive(false);
		return item;
	}

	static Text Text(string text)
	{
		var label = new GameObject("text").AddComponent<Text>();
		label.text = text;
		return label;
	}

	static paddle Paddle(string script, float x, Rigidbody2D ballBody)
	{
		var box = Box(script, x, 0, 0.5f, 2);
		box.tag = "Paddle";
		box.AddComponent<Rigidbody2D>();
		box.AddComponent<bouncySurface>().bounceStrength = 50;
		// A name that is not found, or that does not derive from paddle, throws here.
		var mover = (paddle)box.AddComponent(typeof(paddle).Assembly.GetType(script));
		// Only compaddle and its subclasses get the ball's body.
		if (mover is compaddle computer) computer.ball = ballBody;
		return mover;
	}

	static void Goal(float x, Action score)
	{
		var zone = Box("goal", x, 0, 1, 12).AddComponent<ScoringZone>();
		zone.scoreTrigger = new EventTrigger.TriggerEvent();
		// The listener drops the event data and only calls the score action.
		zone.scoreTrigger.AddListener(_ => score());
	}
}
