/*
 * Xunit tests drive the example through Program.Do and Program.Status with the same text commands
 * as standard input, then check the status line and the text the stubs print for sounds. The
 * constructor runs before each test and resets the static flags, time scale, scene builder and
 * paddle scripts, because all engine state outlives a test. Table loads the menu, picks a mode
 * with a click and presses LoadGame4 to reach a table. Throw places the ball and sets its velocity
 * directly, and Shoot sends it along y 4.5 for 20 frames so that it reaches a goal.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// One class, so that the tests run one at a time: the engine's state is static.
public class JobTests
{
	/// <summary>
	/// Console output is captured here, so the lines the stubs print for sounds can be searched.
	/// </summary>
	readonly StringWriter sounds = new();

	public JobTests()
	{
		Console.SetOut(sounds);
		ButtonJudge.IsPVE = GameManager.isPaused = GameManager.isGameOver = PauseMenu.GameIsPaused = false;
		Time.timeScale = 1;
		SceneManager.builder = Program.Build;
		(Program.Left, Program.Right) = ("playpaddle", "compaddle");
	}

	static void Play(params string[] lines) => Array.ForEach(lines, Program.Do);

	static string Status(params string[] lines)
	{
		Play(lines);
		return Program.Status();
	}

	/// <summary>
	/// The default click lands on the PVE box; "click 2 0" picks PVP instead.
	/// </summary>
	static GameManager Table(string mode = "click -2 0")
	{
		SceneManager.LoadScene(0);
		Play(mode, "button LoadGame1.LoadGame4");
		return Object.FindObjectOfType<GameManager>();
	}

	static Rigidbody2D Throw(GameManager game, float x, float y, float vx, float vy)
	{
		var body = game.ball.GetComponent<Rigidbody2D>();
		(body.position, body.velocity) = (new Vector2(x, y), new Vector2(vx, vy));
		return body;
	}

	static void Shoot(GameManager game, float speed)
	{
		// At 40 the ball moves 0.8 per 0.02 s frame, so its edge passes x 10 within about 13
		// frames; at y 4.5 its top stays below the wall edge at 5.
		Throw(game, 0, 4.5f, speed, 0);
		Play("run 20");
	}

	[Fact]
	public void TableStartsMusicAndServesAfterTheDelay()
	{
		// After 45 frames (0.9 s) the ball still waits at the centre; 10 frames later it has
		// moved.
		Assert.Contains("ball (0.00, 0.00), paddles 0.00 0.00", Status("click -2 0", "button LoadGame1.LoadGame4", "run 45"));
		Assert.Contains("sound: play music", sounds.ToString());
		Assert.DoesNotContain("ball (0.00, 0.00)", Status("run 10"));
	}

	[Fact]
	public void ServeIsDiagonalLeftOrRightUpOrDown()
	{
		var game = Table();
		var directions = Enumerable.Range(0, 200).Select(_ =>
		{
			game.ball.ResetPosition();
			game.ball.AddStartingForce();
			// Dividing by speed times the 0.02 step undoes AddForce's scaling, which leaves a
			// vector whose x is ±1.
			var velocity = game.ball.GetComponent<Rigidbody2D>().velocity * (1 / (game.ball.speed * 0.02f));
			Assert.Equal(1, Math.Abs(velocity.x), 3);
			Assert.InRange(Math.Abs(velocity.y), 0.5f, 1f);
			return (Math.Sign(velocity.x), Math.Sign(velocity.y));
		});
		// 200 serves are expected to show all four sign pairs.
		Assert.Equal(4, directions.Distinct().Count());
	}

	[Fact]
	public void LeftPaddleMovesByItsKeys()
	{
		Table();
		Assert.Contains("paddles 2.00 0.00", Status("run 10 W", "run 5 DownArrow", "run 5 S UpArrow"));
		Program.Left = "player1";
		var body = Table().playerPaddle.GetComponent<Rigidbody2D>();
		Play("run 10 W", "run 1");
		var velocity = body.velocity.y;
		Play("run 10");
		// For player1 the test expects the velocity to stay upward and unchanged for ten frames
		// after W is released.
		Assert.True(velocity > 0 && velocity == body.velocity.y);
	}

	[Fact]
	public void RightPaddleMovesByItsKeysInTwoPlayerMode()
	{
		Table("click 2 0");
		Assert.Contains("paddles 1.00 2.00", Status("run 10 P", "run 5 L", "run 5 UpArrow"));
		Program.Right = "player2";
		Table("click 2 0");
		Assert.Contains("paddles 0.00 -2.00", Status("run 10 L"));
		Program.Right = "play2col";
		var body = Table("click 2 0").computerPaddle.GetComponent<Rigidbody2D>();
		Play("run 10 P");
		Assert.True(body.velocity.y > 0);
	}

	[Fact]
	public void ComputerPaddleFollowsOnlyTheIncomingBall()
	{
		var game = Table();
		Throw(game, 0, 3, -1, 0);
		// A ball moving away from the right paddle leaves it at 0, even with P held; a ball moving
		// towards it draws it up to 2.
		Assert.Contains("paddles 0.00 0.00", Status("run 10 P"));
		Throw(game, 0, 3, 1, 0);
		Assert.Contains("paddles 0.00 2.00", Status("run 10"));
	}

	[Fact]
	public void BallBouncesOffWallsAndIsPushedOffPaddles()
	{
		var game = Table();
		var ball = Throw(game, 0, 4, 0, 10);
		// A ball at y 4 moving up at 10 meets the top wall's edge at 5 and comes back at -10, and
		// no pingpong sound is played.
		Play("run 10");
		Assert.Equal(-10, ball.velocity.y, 3);
		Assert.DoesNotContain("pingpong", sounds.ToString());
		Throw(game, -5, 0, -10, 0);
		Play("run 20");
		// The stub's reflection alone returns 10, so the test expects the paddle to add 1 more.
		Assert.Equal(11, ball.velocity.x, 3);
		Assert.Contains("sound: pingpong", sounds.ToString());
	}

	[Fact]
	public void GoalScoresForTheOtherSideAndResetsTheRound()
	{
		var game = Table();
		// The 60 frames let the serve happen before W moves the left paddle; the goal must put
		// both paddles back at y 0.
		Play("run 60", "run 5 W");
		Shoot(game, 40);
		Assert.Contains("ball (0.00, 0.00), paddles 0.00 0.00, score 1:0", Program.Status());
		Assert.Equal(-8.5f, game.playerPaddle.transform.position.x);
		Assert.DoesNotContain("ball (0.00, 0.00)", Status("run 60"));
		Shoot(game, -40);
		Assert.Contains("score 1:1", Program.Status());
	}

	[Fact]
	public void OnlyTheBallScores()
	{
		// A paddle driven into the left goal must not score.
		Table().playerPaddle.GetComponent<Rigidbody2D>().velocity = new Vector2(-20, 0);
		Assert.Contains("score 0:0", Status("run 20"));
	}

	/// <summary>
	/// Shots at +40 reach the right goal and shots at -40 the left one; which winner name is
	/// expected depends on the mode chosen.
	/// </summary>
	[Theory]
	[InlineData("click 2 0", 40, "Player")]
	[InlineData("click 2 0", -40, "Player2")]
	[InlineData("click -2 0", -40, "Computer")]
	public void FirstToThreeWinsAndEscapeCannotResume(string mode, float shot, string winner)
	{
		var game = Table(mode);
		Play("run 60");
		Shoot(game, shot);
		Shoot(game, shot);
		Assert.Contains("winner ''", Program.Status());
		Shoot(game, shot);
		// Two Escapes after the win leave time frozen and the menu shown, so Escape cannot resume
		// a finished game.
		Assert.Contains($"winner '{winner} wins the game!', timeScale 0, pause menu shown", Status("run 1 Escape", "run 1 Escape"));
		Assert.True(game.pauseMenuUI[1].activeSelf && GameManager.isGameOver && GameManager.isPaused);
		Assert.Contains("sound: stop\nsound: shengli", sounds.ToString());
	}

	[Fact]
	public void EscapeOrResumeButtonTogglesThePause()
	{
		Table();
		// At timeScale 0, Frame skips FixedUpdate and physics and the clock stands still, so 100
		// frames leave the ball at the centre.
		Assert.Contains("ball (0.00, 0.00), paddles 0.00 0.00, score 0:0, winner '', timeScale 0, pause menu shown", Status("run 1 Escape", "run 100"));
		Assert.Contains("timeScale 1, pause menu hidden", Status("run 1 Escape"));
		// Escape pauses again, and the Resume button undoes it.
		Assert.Contains("timeScale 1, pause menu hidden", Status("run 1 Escape", "button PauseMenu.Resume"));
	}

	[Fact]
	public void ClickOnAButtonChoosesTheModeAndOnNothingKeepsIt()
	{
		SceneManager.LoadScene(0);
		// (0, 3) hits neither button, so the mode set by the first click stays.
		Assert.Contains("mode PVE", Status("click -2 0", "click 0 3"));
		Assert.Contains("mode PVP", Status("click 2 0", "click 0 3"));
	}

	[Fact]
	public void MenuButtonsTogglePanelLoadScenesAndQuit()
	{
		SceneManager.LoadScene(0);
		Assert.Contains("panel shown", Status("button LoadGame1.LoadGame"));
		Assert.Contains("panel hidden", Status("button LoadGame1.LoadGame"));
		// Pairs each loader with its target scene index, checked through the scene number in the
		// status line.
		foreach (var (method, scene) in new[] { ("LoadGame5", 1), ("LoadGame2", 2), ("LoadGame4", 3), ("LoadGame6", 4), ("LoadGame7", 5), ("LoadGame3", 0) })
			Assert.StartsWith($"scene {scene},", Status("button LoadGame1." + method));
		bool quit = false;
		// Program.Main is not run here, so the test subscribes its own handler.
		Application.quitting += () => quit = true;
		Play("button LoadGame1.EndGame");
		Assert.True(quit);
	}

	/// <summary>
	/// Expected flags after each loader: LoadGame5 and LoadGame2 clear all three,
	/// LoadGame1.LoadGame3 clears only the Escape pause flag, loadgame2.LoadGame3 clears none, and
	/// every one sets timeScale to 1.
	/// </summary>
	[Theory]
	[InlineData("LoadGame1.LoadGame5", false, false, 1)]
	[InlineData("LoadGame1.LoadGame2", false, false, 1)]
	[InlineData("LoadGame1.LoadGame3", true, false, 1)]
	[InlineData("loadgame2.LoadGame3", true, true, 1)]
	public void LoadersClearTheirOwnFlagsAfterGameOver(string button, bool gameOver, bool escapePaused, float timeScale)
	{
		Table();
		GameManager.isPaused = GameManager.isGameOver = PauseMenu.GameIsPaused = true;
		Time.timeScale = 0;
		Play("button " + button);
		Assert.Equal((gameOver, gameOver, escapePaused, timeScale), (GameManager.isPaused, GameManager.isGameOver, PauseMenu.GameIsPaused, Time.timeScale));
	}

	[Fact]
	public void LoadersUnfreezeAfterEscapePause()
	{
		Table();
		Play("run 1 Escape");
		foreach (var loader in new[] { 5, 2, 4, 6, 7 })
		{
			Assert.Contains("timeScale 1, pause menu hidden", Status("button LoadGame1.LoadGame" + loader));
			// Escape pauses again, so each following loader starts from a paused table.
			Assert.Contains("timeScale 0, pause menu shown", Status("run 1 Escape"));
		}
	}
}
