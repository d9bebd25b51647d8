using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public static LevelManager levelManager;

	public enum TypeState
    {
		Ingame,
		OnPanel,
		PauseMenu,
		OptionsMenu
    }

	public GameObject escapeMenu;
	public TypeState stateGame;

	[HeaderAttribute("Scripts")]
	public PlayerStats playerStats;
	public PoolObj poolObj;
	public WeaponManager weaponManager;
	public EnemyManager enemyManager;
	public OptionsManager optionsManager;


	[HeaderAttribute("Vars of Options")]
	public float lookSensitivity = 5f;
	void Awake()
    {
		levelManager = this; //Ya en el awake la variable se le asigna la instnacia que cree
	}
	void Start()
	{
		GameState(false);//Que el juego empieze siemrpe activo
	}

	void Update()
	{
		lookSensitivity = optionsManager.lookSensitivity; //Todo loo que toque que este en update
		if(Input.GetKeyDown(KeyCode.Escape))
        {
			Temp();
		}
	}

	void GameState(bool valve)// boolean para el escape del juego, el jugador escape
	{
		if (valve)
		{
			Cursor.lockState = CursorLockMode.None; //para que el mouse sea el compu
			Cursor.visible = true; // Para que sea visible
			Time.timeScale = 0;// Pausa el juego
			escapeMenu.SetActive(true);
		}
		else
		{
			Cursor.lockState = CursorLockMode.Locked; // para que el mouse sea controlado por unity
			Cursor.visible = false; // Para que no sea visible
			Time.timeScale = 1;// Reanuda el juego
			escapeMenu.SetActive(false);
		}
	}

	//Este metodo controla el escape del juego
	public void Temp()
    {
        switch (stateGame)
        {
			case TypeState.Ingame:
				GameState(true);
				stateGame = TypeState.PauseMenu;
				break;
			case TypeState.OnPanel:
				GameState(false);
				stateGame = TypeState.Ingame;
				break;
			case TypeState.PauseMenu:
				GameState(false);
				stateGame = TypeState.Ingame;
				break;
			case TypeState.OptionsMenu:
				optionsManager.gameObject.SetActive(false);
				stateGame = TypeState.PauseMenu;
				break;
        }
    }

	//La gestion del sistemna de opciones
	public void PanelOptions()
    {
		stateGame = TypeState.OptionsMenu;
		optionsManager.gameObject.SetActive(true);
	}
}
