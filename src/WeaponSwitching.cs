/*
 * Cycles the active weapon among this object's child transforms while the game is in the Ingame
 * state, so exactly one child is active at a time. The selected index follows child order, not the
 * weapons list. Buying a weapon reparents it from the list under this transform and selects it as
 * the last child.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponSwitching : MonoBehaviour
{
    #region  Weapon Selected
    public int selectedWeapon;
    #endregion

    public List<GameObject> weapons;

    void Start()
    {
        SelectWeapon();
    }

    // Update is called once per frame
    void Update()
    {
        if (LevelManager.levelManager.stateGame != LevelManager.TypeState.Ingame)
            return;

    #region  Switch Weapon
        int previousSelectedWeapon = selectedWeapon;

        // Next weapon wraps from the last child back to 0; with three children, index 2 goes to 0.
        if (Input.GetKeyDown(KeyCode.E) || Input.GetAxis("Mouse ScrollWheel") > 0f)
        {
            if(selectedWeapon >= transform.childCount - 1)
            {
                selectedWeapon = 0;
            }
            else
            {
                selectedWeapon += 1;    
            }
        }

        if (Input.GetKeyDown(KeyCode.Q) || Input.GetAxis("Mouse ScrollWheel") < 0f)
        {
            if(selectedWeapon <= 0)
            {
                selectedWeapon = transform.childCount - 1;
            }
            else
            {
                selectedWeapon -= 1;
            }
        }
    #endregion

        // Active states are refreshed only when the index changed, so SetActive is not called
        // every frame.
        if(previousSelectedWeapon != selectedWeapon)
        {
            SelectWeapon();
        }
    }

    void SelectWeapon()
    {
        int i = 0;
        // Iteration order matches sibling index, so every child other than the selected one is
        // deactivated.
        foreach(Transform weapon in transform)
        {
            if(i == selectedWeapon)
            {
                weapon.gameObject.SetActive(true);
            }
            else
            {
                weapon.gameObject.SetActive(false);
            }
            i += 1;
        }
    }

    public void PurchaseWeapon(int _var)
    {
        // The index into weapons must be valid. Reparenting appends the weapon as the last child,
        // which the next line selects.
        weapons[_var].transform.parent = transform;
        selectedWeapon = transform.childCount - 1;    
        SelectWeapon();
    }
}
