using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens a screen by its number. Build index 0 is the splash and 1 the title, so screen n sits at
/// build index n + 1; 100 stands for the title itself.
/// </summary>
public static class LoadingScene
{
	public static void LoadScene(int sceneNumber)
	{
		if (sceneNumber == 100) {
			SceneManager.LoadScene (1);
		} else {
			SceneManager.LoadScene (sceneNumber + 1);
		}
	}
}
