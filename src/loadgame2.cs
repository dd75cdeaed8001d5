/*
 * Loads build index 0 and resets the time scale to normal.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class loadgame2 : MonoBehaviour
{



	public void LoadGame3()
	{
		SceneManager.LoadScene(0);
		Time.timeScale = 1f;
	}
}
