/*
 * Reloads the scene named "Pong", which starts a fresh game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class resetButton : MonoBehaviour {

	public void restartGame()
	{
		SceneManager.LoadScene ("Pong");
	}
}
