/*
 * Runs the weapon shop panel. Each frame it reads the player's cash and picks a sprite for three
 * weapon buttons priced 200, 500 and 900. Weapon(int) buys by index: it charges the price through
 * PlayerStats and passes the index to WeaponSwitching.PurchaseWeapon. It then calls
 * LevelManager.Temp whether or not anything was bought.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    #region Vars
    private LevelManager _manager;
    private LevelManager levelManager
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
    public Sprite locked;
    public Sprite bought;
    public Sprite toSale;

    public List<Image> weapon;
    private bool isBought_Rife;
    private bool isBought_Spas;
    private bool isBought_C1;

    private int currentCash;

    private void Start()
    {
        isBought_Rife = false;
        isBought_Spas = false;
        isBought_C1 = false;
    }
    private void Update()
    {
        // Deactivates the shop once the state leaves OnPanel, for example after Temp returns the
        // game to Ingame.
        if(levelManager.stateGame != LevelManager.TypeState.OnPanel)
        {
            gameObject.SetActive(false);
        }

        currentCash = levelManager.playerStats.CurrentCash;
        OutputButton(weapon[0], 200, isBought_Rife);
        OutputButton(weapon[1], 500, isBought_Spas);
        OutputButton(weapon[2], 900, isBought_C1);
    }

    /// <summary>
    /// A bought weapon shows the bought sprite; otherwise the button shows toSale if cash covers
    /// the price, else locked. With 300 cash, the 200 button gives toSale and the 500 button gives
    /// locked.
    /// </summary>
    void OutputButton(Image _button, int _cash, bool _isBought)
    {
        if (_isBought)
        {
            _button.sprite = bought;
        }
        else
        {
            if(currentCash >= _cash)
            {
                _button.sprite = toSale;
            }
            else
            {
                _button.sprite = locked;
            }
	    }
	}

    public void Weapon(int _type)
    {
        TypeWeapon(_type);
    }

    void TypeWeapon(int _type)
    {
        switch (_type)
        {
            case 0:
                if (!isBought_Rife)
                {
                    // currentCash is the value read in the last Update, not a fresh read.
                    if (currentCash >= 200)
                    {
                        isBought_Rife = true;
                        levelManager.playerStats.CashMody(-200);
                        levelManager.weaponManager.weaponHolder.PurchaseWeapon(0);
                    }
                }
            break;
            case 1:
                if (!isBought_Spas)
                {
                    if (currentCash >= 500)
                    {
                        isBought_Spas = true;
                        levelManager.playerStats.CashMody(-500);
                        levelManager.weaponManager.weaponHolder.PurchaseWeapon(1);
                    }
                }
            break;
            case 2:
                if (!isBought_C1)
                {
                    if (currentCash >= 900)
                    {
                        isBought_C1 = true;
                        levelManager.playerStats.CashMody(-900);
                        levelManager.weaponManager.weaponHolder.PurchaseWeapon(2);
                    }
                }
            break;
        }

        levelManager.Temp();
    }

    /// <summary>
    /// Same exit as after a purchase: from OnPanel, Temp re-locks the cursor and returns to Ingame.
    /// </summary>
    public void ClosePanel()
    {
        levelManager.Temp();
    }
}
