/*
 * Keeps the player's health, experience, level, cash and upgrade points, and registers itself with
 * LevelManager.levelManager on Start so other scripts can reach it. Other scripts change the
 * private fields only through the setter methods. Each frame, Update checks whether experience has
 * reached the level-up threshold and heals toward maximum health. The health, cash and points
 * getters clamp negative values to zero when read.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStats : MonoBehaviour
{  
    #region VariablesPlayer
    [Header("Vida Atual")]
    int _currentHealth;
    public int CurrentHealth
    {
        get 
        {
            // Clamping happens on read, so the stored field stays negative until something reads
            // the property.
            if (_currentHealth <= 0)
            {
                _currentHealth = 0;
            }

            return _currentHealth; 
        }
    }

    [Header("Vida Máxima")]
    int _maxHealth;
    public int MaxHealth
    {
        get { return _maxHealth; }
    }

    [Header("Exp Atual")]
    int _currentExp;
    public int CurrentExp
    {
        get { return _currentExp; }
    }

    [Header("Exp Máxima")]
    int _maxExp;
    public int MaxExp
    {
        get { return _maxExp; }
    }

    [Header("LvL Atual")]
    int _currentLevel;
    public int CurrentLevel
    {
        get { return _currentLevel; }
    }

    [Header("LvL Máxima")]
    int _maxLevel;
    public int MaxLevel
    {
        get { return _maxLevel; }
    }

    [Header("Cash Atual")]
    int _currentCash;
    public int CurrentCash
    {
        get 
        {
            if (_currentCash <= 0)
            {
                _currentCash = 0;
            }
            return _currentCash; 
        }
    }

    [Header("Pontos de Upgrade")]
    int _pointsUpgrade;
    public int PointsUpgrade
    {
        get 
        {
            if ( _pointsUpgrade < 0)
            {
                _pointsUpgrade = 0;
            }

            return _pointsUpgrade;
        }
    }

    /// <summary>
    /// Heal rate set through Regen; each tick heals twice this value, so 0 gives no healing.
    /// </summary>
    int lvlRegen;
    /// <summary>
    /// Seconds accumulated toward the next regeneration tick; it advances only while health is
    /// below maximum.
    /// </summary>
    float time;
    #endregion

    #region Setters
    public void Regen(int amount) { lvlRegen = amount; }
    public void ExpMody(int amount) { _currentExp += amount; }
    public void CashMody(int amount) { _currentCash += amount; }
    public void pointsUpgradeRemove(int amount) { _pointsUpgrade -= amount; }
    #endregion

    private void Start()
    {
        LevelManager.levelManager.playerStats = this;

        _maxHealth = 60;
        _currentHealth = _maxHealth;

        _maxExp = 50;
        _maxLevel = 25;

        _pointsUpgrade = 0;

        _currentExp = 0;
        _currentLevel = 1;
        _currentCash = 0;
        lvlRegen = 0;
    }

    private void Update()
    {
        // Experience is not reset on level-up, so it is compared against a cumulative threshold,
        // and at most one level is gained per frame.
        if(_currentExp >= _maxExp && _currentLevel < _maxLevel)
        {
            NextLevel();
        }

        if(_currentHealth < _maxHealth){
            Regeneration(lvlRegen);
        }
        else
        {
            // Also trims any overshoot from a regeneration tick, e.g. 58 + 4 = 62 back down to 60.
            _currentHealth = _maxHealth;
        }

    }

    private void NextLevel()
    {
        _maxHealth += 10;
        _currentLevel++;
        // The threshold grows with the new level: going from level 1 to 2 raises it from 50 to
        // 150, then to 300 at level 3.
        _maxExp += 50 * _currentLevel;
        _pointsUpgrade += 2;
    }
    private void Regeneration(int lvl)
    {
        time += Time.deltaTime;
        // One tick every five seconds; e.g. with lvlRegen 3 a tick heals 6 points.
        if(time >= 5.0f)
        {
            time = 0.0f;
            _currentHealth += lvl * 2;
        }
    }
}
