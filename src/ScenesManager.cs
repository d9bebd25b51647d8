/*
 * Loads the City or MainMenu scene by name, or quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScenesManager: MonoBehaviour
{
    public void City()
    {
        SceneManager.LoadScene("City");
    }

    public void MainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void Exit()
    {
        Application.Quit();
    }
}
