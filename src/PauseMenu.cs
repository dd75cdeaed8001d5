using UnityEngine;

public class PauseMenu : MonoBehaviour
{

	/// <summary>
	/// This is separate from GameManager.isPaused; the game-scene loaders clear both.
	/// </summary>
	public static bool GameIsPaused;

	public GameObject[] pauseMenuUI;
	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Escape is ignored after game over, so the end-screen pause cannot be resumed.
		if (Input.GetKeyDown(KeyCode.Escape) && !GameManager.isGameOver)
		{
			if (GameIsPaused)
			{
				Resume();
			}
			else
			{
				Pause();
			}
		}
	}

	public void Resume()
	{

		pauseMenuUI[0].SetActive(false);
		pauseMenuUI[1].SetActive(false);
		Time.timeScale = 1f;
		GameIsPaused = false;
	}

	public void Pause()
	{

		pauseMenuUI[0].SetActive(true);
		pauseMenuUI[1].SetActive(true);
		Time.timeScale = 0f;
		GameIsPaused = true;
	}
}
