/*
 * Registers itself with LevelManager at start. It keeps the magazine counts that a Gun pushes each
 * frame through GunBullets, and HudManager reads them back through MaxBullets and CurrentBullets.
 * weaponHolder is the WeaponSwitching object that guns follow and that shop purchases go to.
 */
using UnityEngine;

public class WeaponManager : MonoBehaviour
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

    public WeaponSwitching weaponHolder;

    private int _maxBullets;
    public int MaxBullets
    {
        get
        {
            return _maxBullets;
        }
    }
    private int _currentBullets;
    public int CurrentBullets
    {
        get
        {
            return _currentBullets;
        }
    }


    void Start()
    {
        levelManager.weaponManager = this;
    }


    public void GunBullets(int maxBullets, int currentBullets)
    {
        _maxBullets = maxBullets;
        _currentBullets = currentBullets;
    }
}
