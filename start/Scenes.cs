// The scenes of the built game, laid out in code with the objects and Inspector values that the scripts expect.
// Sprites and materials are blank placeholders with names.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Each new GameObject registers itself in the scene's object list; the parent is set before
	/// the position because the parent setter keeps the world position, so x, y and z end up local
	/// to the parent, or world values when there is none.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject g = new(name);
		g.SetActive(active);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static Text Label(string name, Transform parent, string text = "")
	{
		// Adding a component sends no Awake or OnEnable; those arrive when LoadScene activates the
		// root objects after the layout returns.
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Image Picture(string name, Transform parent, Sprite sprite = null)
	{
		Image image = Make(name, parent).AddComponent<Image>();
		image.sprite = sprite;
		return image;
	}

	public static void MainMenu()
	{
		GameObject menu = Make("Menu");
		menu.AddComponent<ScenesManager>(); // botones City y Exit
		Label("Title", menu.transform, "Main menu: City | Exit");
	}

	public static void City()
	{
		// Prefabs, fuera de juego
		Transform prefabs = Make("Prefabs", active: false).transform;
		GameObject enemy = Make("Enemy", prefabs);
		enemy.tag = "Enemy";
		enemy.AddComponent<EnemyStats>();
		enemy.AddComponent<EnemyMotor>().speed = 2;
		// This 1 by 2 by 1 box is the only collider on the enemy, so it is what shots hit.
		enemy.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		GameObject indicator = Make("Indicator", prefabs);
		indicator.AddComponent<Animator>();
		Make("Mesh", indicator.transform).AddComponent<MeshRenderer>();

		GameObject level = Make("Level");
		LevelManager levelManager = level.AddComponent<LevelManager>();
		PoolObj poolObj = levelManager.poolObj = level.AddComponent<PoolObj>();
		poolObj.impactObjects = Make("ImpactObject", prefabs);
		poolObj.impactTargets = Make("ImpactTarget", prefabs);
		poolObj.indicator = indicator;
		// Four materials per reward kind; the tests expect Cash0 and Exp0 on a first kill and
		// Cash1 and Exp1 after one Dinero and one Exp upgrade.
		for (int i = 0; i < 4; i++)
		{
			poolObj.cash.Add(new Material { name = "Cash" + i });
			poolObj.exp.Add(new Material { name = "Exp" + i });
		}
		EnemyManager enemyManager = levelManager.enemyManager = level.AddComponent<EnemyManager>();
		enemyManager.enemy = enemy;
		enemyManager.generalSpawn = Make("GeneralSpawn", level.transform).transform;
		// Both spawn points lie on the z axis, 20 and 30 ahead of the player at the origin, so a
		// shot straight ahead meets the enemies.
		Make("Spawn", enemyManager.generalSpawn, 0, 1, 20); // de frente al jugador
		Make("Spawn", enemyManager.generalSpawn, 0, 1, 30);
		WeaponManager weaponManager = levelManager.weaponManager = level.AddComponent<WeaponManager>();

		// The player stands at y 1 and the Camera child sits 0.6 higher, at world height 1.6.
		GameObject player = Make("Player", null, 0, 1, 0);
		levelManager.playerStats = player.AddComponent<PlayerStats>();
		player.AddComponent<PlayerController>().speedMove = 5;
		Transform cam = Make("Camera", player.transform, 0, 0.6f, 0).transform;
		// No PlayerMotor is added here; GetComponent finds one only if a component added above
		// requires it, as AddComponent adds required types first.
		player.GetComponent<PlayerMotor>().cam = cam;
		CameraController cameraController = Make("PointsOfView", player.transform).AddComponent<CameraController>();
		cameraController.cam = cam;
		cameraController.rangeSelect = 3;
		Make("FirstPerson", cameraController.transform, 0, 0.6f, 0);
		// The Alpha5 test expects the camera to move between these two points: 0.6 up for first
		// person, 2 up and 4 back for third.
		Make("ThirdPerson", cameraController.transform, 0, 2, -4);
		// Parented to the camera, the weapons turn with both the player's yaw and the camera's
		// pitch.
		WeaponSwitching holder = weaponManager.weaponHolder = Make("WeaponHolder", cam).AddComponent<WeaponSwitching>();

		Gun Weapon(string name, Transform parent, Gun.ModeShoot mode, float damage, int maxAmmo)
		{
			// The bool conversion of parent makes the Uzi, placed in the holder, active, while the
			// parentless Rifle, Spas and C1 are inactive roots that LoadScene does not activate
			// and Find cannot see.
			Gun gun = Make(name, parent, active: parent).AddComponent<Gun>();
			gun.pointView = cam;
			gun.ani = gun.gameObject.AddComponent<Animator>();
			gun.weaponManager = weaponManager;
			(gun.mode, gun.damage, gun.maxAmmo, gun.fireRate, gun.reloadTime) = (mode, damage, maxAmmo, 10, 1.5f);
			return gun;
		}
		Weapon("Uzi", holder.transform, Gun.ModeShoot.auto, 25, 20);
		// The weapons list holds Rifle, Spas and C1 in that order and the tests buy by that index,
		// e.g. PurchaseWeapon(1) gives the Spas; the shop buttons below follow the same order.
		holder.weapons.Add(Weapon("Rifle", null, Gun.ModeShoot.auto, 35, 30).gameObject);
		Gun spas = Weapon("Spas", null, Gun.ModeShoot.manual, 20, 6);
		(spas.amountShoot, spas.dispercion) = (6, 0.1f);
		holder.weapons.Add(spas.gameObject);
		holder.weapons.Add(Weapon("C1", null, Gun.ModeShoot.manual, 100, 5).gameObject);

		HudManager hud = Make("HUD").AddComponent<HudManager>();
		hud.health = Make("HealthBar", hud.transform).AddComponent<RectTransform>();
		hud.healthText = Label("HealthText", hud.transform);
		hud.levelText = Label("LevelText", hud.transform);
		hud.cashText = Label("CashText", hud.transform);
		hud.amountBullets = Picture("Bullets", hud.transform, new Sprite { name = "Ring" });

		// Resume y Options llaman a Level (Temp, PanelOptions); MainMenu y Exit a este ScenesManager
		levelManager.escapeMenu = Make("PauseMenu");
		levelManager.escapeMenu.AddComponent<ScenesManager>();
		Label("PauseTitle", levelManager.escapeMenu.transform, "Pause: Resume | Options | MainMenu | Exit");
		// Options starts inactive; the pause menu reaches it through the Level object's
		// PanelOptions.
		levelManager.optionsManager = Make("Options", active: false).AddComponent<OptionsManager>();

		// The same three sprites go to both panels, and the tests read a button's state from its
		// sprite name.
		Sprite locked = new() { name = "locked" }, bought = new() { name = "bought" }, toSale = new() { name = "toSale" };
		ShopManager shop = Make("Shop").AddComponent<ShopManager>();
		(shop.locked, shop.bought, shop.toSale) = (locked, bought, toSale);
		foreach (string weapon in new[] { "Rifle", "Spas", "C1" })
		{
			shop.weapon.Add(Picture(weapon + "Button", shop.transform));
		}
		UpgradeManager upgrades = Make("Upgrades").AddComponent<UpgradeManager>();
		(upgrades.locked, upgrades.bought, upgrades.toSale) = (locked, bought, toSale);
		// Each tuple carries the manager's own list, so Add fills it; buttons are named by branch
		// and tier, Dinero0 to Dinero2 for example, and a click's value picks the tier.
		foreach ((string branch, List<Image> buttons) in new[] { ("Regeneration", upgrades.regeneration), ("Dinero", upgrades.dinero), ("Exp", upgrades.exp) })
		{
			for (int tier = 0; tier < 3; tier++)
			{
				buttons.Add(Picture(branch + tier, upgrades.transform));
			}
		}
		upgrades.barMaxExp = Make("ExpBarMax", upgrades.transform).AddComponent<RectTransform>();
		upgrades.barCurrentExp = Make("ExpBar", upgrades.transform).AddComponent<RectTransform>();
		upgrades.pointsUpgradeTex = Label("PointsText", upgrades.transform);
		upgrades.expTex = Label("ExpText", upgrades.transform);
		upgrades.levelTex = Label("LevelUpgradeText", upgrades.transform);

		// Terminales a los lados del jugador, al alcance de la camara
		Make("ShopTerminal", null, -2.5f, 1.5f, 0).AddComponent<BoxCollider>().gameObject.AddComponent<OpenPanel>().panel = shop.gameObject;
		Make("UpgradeTerminal", null, 2.5f, 1.5f, 0).AddComponent<BoxCollider>().gameObject.AddComponent<OpenPanel>().panel = upgrades.gameObject;
		// Behind both spawn points, 100 wide and 10 high, so a shot straight ahead that misses
		// every enemy still hits a collider.
		Make("Wall", null, 0, 5, 40).AddComponent<BoxCollider>().size = new Vector3(100, 10, 1);
	}
}
