/*
 * Hides its panel at start; Panel() shows it, frees the cursor and sets the game state to OnPanel.
 */
using UnityEngine;

public class OpenPanel : MonoBehaviour
{
	public GameObject panel;

	private void Start()
	{
		panel.SetActive(false);
	}

	public void Panel() // este metodo abre el panel
	{
		LevelManager.levelManager.stateGame = LevelManager.TypeState.OnPanel;
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;
		panel.SetActive(true);
	}
}
