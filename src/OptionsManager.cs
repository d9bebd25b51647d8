/*
 * Stores the values sent by the options controls behind read-only properties. LevelManager copies
 * lookSensitivity every frame, and Back() leaves the options menu through LevelManager.Temp.
 */
using UnityEngine;

public class OptionsManager : MonoBehaviour
{
    #region vars priv
	private float _ambiental;
	private float _music;
    private float _lookSensitivity = 5f;
	#endregion

	#region vars get
	public float ambiental
    {
        get
        {
			return _ambiental;
		}
    }
	public float music
	{
		get
		{
			return _music;
		}
	}

	public float lookSensitivity
	{
		get
		{
			return _lookSensitivity;
		}
	}
	#endregion

	public void VolAmbiental(float amount)
    {
		_ambiental = amount;
		Debug.Log(ambiental);
	}
	public void MusicController(float amount)
    {
		_music = amount;
		Debug.Log(music);
	}

	public void LookSensitivity(float amount)//Sensivilidad acturalizable para el mouse y controlle xDD
	{
		_lookSensitivity = amount;
	}

	public void Back()
    {
		// From OptionsMenu, Temp hides this object and returns to PauseMenu.
		LevelManager.levelManager.Temp();
    }
}
