/*
 * Each frame this copies the player's health, level and cash from PlayerStats into the HUD texts
 * and the health bar width. It also copies the bullet counts that WeaponManager holds into the
 * ammo ring's fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class HudManager : MonoBehaviour
{
	#region Vars
	private LevelManager _manager;
	public LevelManager levelManager
	{
		get
		{
			if (!_manager)
			{
				_manager = LevelManager.levelManager;
			}
			return _manager;
		}
	}
	#endregion
	public RectTransform health;
	public Text healthText;
	public Text levelText;
	public Text cashText;

	public Image amountBullets;



	private int currentHealth;
	private int maxHealth;
	private int currentLevel;
	private int currentCash;
	private float currentBullets;
	private float maxBullets;

	// Update is called once per frame
	void Update()
    {
		currentHealth = levelManager.playerStats.CurrentHealth;
		maxHealth = levelManager.playerStats.MaxHealth;

		healthText.text = currentHealth.ToString() + " / " + maxHealth.ToString();
		// Full health makes the bar 1000 units wide: at 40 of 100 health, 1000/100*40 gives 400.
		health.sizeDelta = new Vector2(1000f / maxHealth * currentHealth, 50); //PAra el texto de vida y la barra de la misma

		currentLevel = levelManager.playerStats.CurrentLevel;
		levelText.text = "Lv. " + currentLevel.ToString();
		
		currentCash = levelManager.playerStats.CurrentCash;
		cashText.text = "$ " + currentCash.ToString();


		currentBullets = levelManager.weaponManager.CurrentBullets;
		maxBullets = levelManager.weaponManager.MaxBullets;
		// Both counts are floats, so this is not integer division; 3 of 10 bullets fills 0.3.
		amountBullets.fillAmount = (currentBullets / maxBullets); //Para el circulo de bullets
	}
}
