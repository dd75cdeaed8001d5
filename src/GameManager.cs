/*
 * Keeps both sides' scores and ends the match when either reaches roundsNeededToWin. PlayerScores
 * and ComputerScores are called from outside; each bumps its score and label, resets the paddles
 * and ball, then checks for a winner, which shows the pause menu, freezes time and swaps the music
 * for the victory clip.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
	public ball ball;
	public paddle playerPaddle;
	public paddle computerPaddle;

	public int roundsNeededToWin = 3; // Adjust as needed

	public Text playerScoreText;
	public Text computerScoreText;

	private int player1Score = 0;
	private int player2Score = 0;

	public static bool isPaused;

	public static bool isGameOver;

	public GameObject[] pauseMenuUI;

	public Text winnerText;

	public void PlayerScores()
	{
		player1Score++;
		playerScoreText.text = player1Score.ToString();
		ResetRound();
		CheckForWinner();
	}

	public void ComputerScores()
	{
		player2Score++;
		computerScoreText.text = player2Score.ToString();
		ResetRound();
		CheckForWinner();
	}


	public void Pause()
	{
		pauseMenuUI[0].SetActive(true);
		pauseMenuUI[1].SetActive(true);
		// Zero time scale halts physics and scaled Invoke delays, so the ball's relaunch waits.
		Time.timeScale = 0f;
	}

	private void CheckForWinner()
	{
		if (player1Score >= roundsNeededToWin)
		{
			winnerText.text = "Player wins the game!";
			Pause();
			isGameOver = true;
			isPaused = true;
			Music.MusicStop();
			Music.playShengli();

		}
		else if (player2Score >= roundsNeededToWin)
		{

			// The text depends on the mode ButtonJudge last set.
			if (ButtonJudge.IsPVE)
			{
				winnerText.text = "Computer wins the game!";
			}
            else 
			{
				winnerText.text = "Player2 wins the game!";
			}
			Pause();
			isGameOver = true;
			isPaused = true;
			Music.MusicStop();
			Music.playShengli();
		}
	}

	private void ResetRound()
	{
		playerPaddle.ResetPosition();
		computerPaddle.ResetPosition();
		this.ball.ResetPosition();
		this.ball.Wait();
	}
}
