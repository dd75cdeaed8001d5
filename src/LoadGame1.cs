using UnityEngine;
using UnityEngine.SceneManagement;
public class LoadGame1 : MonoBehaviour
{
	bool isshow;
	public GameObject gb;
	public void LoadGame()
	{
		
		isshow = !isshow;
		gb.SetActive(isshow);

	}

	

	public void LoadGame5()
	{
		SceneManager.LoadScene(1);
		if (GameManager.isPaused || PauseMenu.GameIsPaused)
		{
			GameManager.isPaused = false;
			PauseMenu.GameIsPaused = false;
			Time.timeScale = 1f;
			GameManager.isGameOver = false;
		}
	}

	public void LoadGame2()
	{
		SceneManager.LoadScene(2);
		Time.timeScale = 1f;
		GameManager.isPaused = false;
		GameManager.isGameOver = false;
		PauseMenu.GameIsPaused = false;
	}

	public void LoadGame3()
	{
		SceneManager.LoadScene(0);
		Time.timeScale = 1f;
		PauseMenu.GameIsPaused = false;
	}

	public void LoadGame4()
	{
		SceneManager.LoadScene(3); // 加载游戏场景
		Time.timeScale = 1f;
		GameManager.isPaused = false;
		GameManager.isGameOver = false;
		PauseMenu.GameIsPaused = false;

	}

	public void LoadGame6()
	{
		SceneManager.LoadScene(4);
		if (GameManager.isPaused || PauseMenu.GameIsPaused)
		{
			GameManager.isPaused = false;
			PauseMenu.GameIsPaused = false;
			Time.timeScale = 1f;
			GameManager.isGameOver = false;
		}
	}

	public void LoadGame7()
	{

		if (GameManager.isPaused || PauseMenu.GameIsPaused)
		{
			GameManager.isPaused = false;
			PauseMenu.GameIsPaused = false;
			Time.timeScale = 1f;
			GameManager.isGameOver = false;
		}
		SceneManager.LoadScene(5);
	}

	public void EndGame()
	{
		#if UNITY_EDITOR
		UnityEditor.EditorApplication.isPlaying = false;
		#else
		        Application.Quit();
		#endif
	}
}
