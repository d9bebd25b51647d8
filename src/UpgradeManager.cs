/*
 * Runs the upgrade panel, where upgrade points from PlayerStats buy skill levels. The
 * regeneration, cash and experience branches each keep a level that indexes their next button, and
 * buying level n costs n+1 points. Each frame it refreshes the texts and the experience bar, then
 * marks each branch's next button toSale or locked. The buy handlers mark the button bought, spend
 * the points and push the new level into PlayerStats or EnemyManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UpgradeManager : MonoBehaviour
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
    [HeaderAttribute("Imagenes de Botones")]
    public Sprite locked;
    public Sprite bought;
    public Sprite toSale;

    [HeaderAttribute("Ramas de habilidades")]
    public List<Image> regeneration;
    private int lvlRegeneration = 0;

    public List<Image> medicine;
    private int lvlMedicine = 0;

    public List<Image> damageAndDispersion;
    private int lvlDamageAndDispersion = 0;

    public List<Image> reload;
    private int lvlReload = 0;

    public List<Image> dinero;
    private int lvlDinero = 0;

    public List<Image> exp;
    private int lvlExp = 0;

    public RectTransform barMaxExp;
    public RectTransform barCurrentExp;
    public float sizeExpBar = 1000;

	public Text pointsUpgradeTex;
	public Text expTex;
	public Text levelTex;

    private int currentExp;
    private int maxExp;
    private int pointsUpgrade;
    private int currentLevel;

	// Start is called before the first frame update
	void Start()
    {
        lvlRegeneration = 0;
        lvlMedicine = 0;
        lvlDamageAndDispersion = 0;
        lvlReload = 0;
        lvlDinero = 0;
        lvlExp = 0;
    }

    
    void Update()
    {
        if (levelManager.stateGame != LevelManager.TypeState.OnPanel)
        {
            gameObject.SetActive(false);
        }

        ActulizeText();

        // At level 3 there is no next button to show.
        if(lvlRegeneration != 3)
        {
            OutputButton(regeneration[lvlRegeneration], lvlRegeneration);
        }

        if (lvlDinero != 3)
        {
            OutputButton(dinero[lvlDinero], lvlDinero);
        }

        if (lvlExp != 3)
        {
            OutputButton(exp[lvlExp], lvlExp);
        }
	}

    private void OutputButton(Image _button, int _lvl)
    {
        // At level 2 the next button needs 3 points.
        if (pointsUpgrade >= _lvl + 1)
        {
            _button.sprite = toSale;
        }
        else
        {
            _button.sprite = locked;
        }
    }

    private void ActulizeText()
    {
		
        pointsUpgrade = levelManager.playerStats.PointsUpgrade;
        pointsUpgradeTex.text = pointsUpgrade.ToString();

        currentExp = levelManager.playerStats.CurrentExp;
        maxExp = levelManager.playerStats.MaxExp;
        expTex.text = currentExp.ToString() + " / " + maxExp.ToString();

        currentLevel = levelManager.playerStats.CurrentLevel;
        levelTex.text = "Lv. " + currentLevel.ToString();

        //barras de personaje
        barMaxExp.sizeDelta = new Vector2(sizeExpBar, 50);
        // With sizeExpBar 1000, maxExp 50 and currentExp 20, the width is 1000/50*20 = 400.
        barCurrentExp.sizeDelta = new Vector2((sizeExpBar / maxExp) * currentExp, 50);
    }



    public void Regeneration(int _valve)
    {
        // A button passes its own index. The purchase goes through only if that index equals the
        // branch's current level and pointsUpgrade, read in the last Update, covers the cost. This
        // keeps levels in order and stops a button from being bought twice.
        if (lvlRegeneration == _valve && pointsUpgrade >= _valve + 1)
        {
            regeneration[_valve].sprite = bought;
            lvlRegeneration++;
            levelManager.playerStats.pointsUpgradeRemove(_valve + 1);

            // PlayerStats receives the new level after the increment.
            levelManager.playerStats.Regen(lvlRegeneration);
        }
    }

    public void Dinero(int _valve)
    {
        if (lvlDinero == _valve && pointsUpgrade >= _valve + 1)
        {
            dinero[_valve].sprite = bought;
            lvlDinero++;
            levelManager.playerStats.pointsUpgradeRemove(_valve + 1);

            // The cash bonus grows by 5 per level, so at level 2 each kill pays cashAndExpBase +
            // 10. materialCash picks the indicator material at that index in PoolObj.
            levelManager.enemyManager.materialCash = lvlDinero;
            levelManager.enemyManager.plusCash = 5 * lvlDinero;
        }
    }

    public void Exp(int _valve)
    {
        if (lvlExp == _valve && pointsUpgrade >= _valve + 1)
        {
            exp[_valve].sprite = bought;
            lvlExp++;
            levelManager.playerStats.pointsUpgradeRemove(_valve + 1);

            levelManager.enemyManager.materialExp = lvlExp;
            levelManager.enemyManager.plusExp = 5 * lvlExp;
        }
    }


	public void ClosePanel()
    {
        levelManager.Temp();
    }
}
