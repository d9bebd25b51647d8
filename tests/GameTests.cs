/*
 * Plays the game end to end through the same commands the start reads from standard input, then
 * checks the objects, texts and LevelManager state they leave. The constructor runs before each
 * test: Play.Start loads MainMenu, which clears the scene's objects and coroutines, then the
 * Menu's City button is clicked and 0.1 s, five frames, is played so every City script has run
 * Start. Helpers look objects up by name among active ones, so a hidden panel or an inactive gun
 * counts as absent. Timings follow the fixed 0.02 s frame: a wait of S seconds plays S / 0.02
 * frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test plays the scenes as the start lays them out: MainMenu, then City, driven by the start's commands.
public class GameTests
{
	public GameTests()
	{
		Play.Start();
		Run("click Menu City", "wait 0.1");
	}

	/// <summary>
	/// Commands go through Play.Run in order, so an unknown one only prints a message and the test
	/// goes on.
	/// </summary>
	static void Run(params string[] commands) => Array.ForEach(commands, Play.Run);
	/// <summary>
	/// Only active objects are found; when none has the name, the GetComponent call throws
	/// NullReferenceException.
	/// </summary>
	static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
	static string Text(string name) => Find<Text>(name).text;
	static LevelManager Level => LevelManager.levelManager;
	static PlayerStats Stats => Level.playerStats;
	/// <summary>
	/// The player's heading in degrees, measured from +z toward +x: forward (1, 0, 0) gives 90.
	/// </summary>
	static float Yaw => MathF.Atan2(GameObject.Find("Player").transform.forward.x, GameObject.Find("Player").transform.forward.z) * 180 / MathF.PI;
	/// <summary>
	/// Names of the guns whose objects are active; a single name means only that gun is out.
	/// </summary>
	static string ActiveWeapon => string.Join(",", new[] { "Uzi", "Rifle", "Spas", "C1" }.Where(name => GameObject.Find(name)));
	/// <summary>
	/// The magazine fraction shown by the HUD, e.g. 19/20 after one Uzi shot.
	/// </summary>
	static float Bullets => Find<Image>("Bullets").fillAmount;

	// 18 cuadros a 5 grados: un cuarto de vuelta, -1 hacia la tienda y 1 hacia las mejoras
	static void Turn(int side) => Run($"wait 0.36 Mouse_X={side}", "wait 0.02");
	static void OpenTerminal(int side)
	{
		Turn(side);
		// F is pressed for one frame while facing the terminal, then one idle frame follows.
		Run("wait 0.02 F", "wait 0.02");
	}

	[Fact]
	public void MenuPlaysReturnsAndQuits()
	{
		Assert.NotNull(GameObject.Find("HUD"));
		// Escape pauses, then the pause menu's MainMenu button loads MainMenu, which drops every
		// City object.
		Run("wait 0.02 Escape", "click PauseMenu MainMenu");
		Assert.NotNull(GameObject.Find("Menu"));
		Assert.Null(GameObject.Find("HUD"));
		bool quit = false;
		Application.quitting += () => quit = true;
		Run("click Menu Exit");
		Assert.True(quit);
	}

	[Fact]
	public void MovesAlongItsOwnAxesAndLooksWithTheMouse()
	{
		// Trace: 50 frames forward at the scene's speed 5 cover 5 units along z, 18 frames of
		// Mouse_X=1 turn 90 degrees right, the next 50 frames cover 5 units along x, and one frame
		// of Mouse_Y=2 pitches the camera 10 degrees up.
		Run("wait 1 Vertical=1", "wait 0.36 Mouse_X=1", "wait 1 Vertical=1", "wait 0.02 Mouse_Y=2", "wait 0.02");
		Vector3 position = GameObject.Find("Player").transform.position;
		Assert.InRange(position.z, 4.9f, 5.1f);
		Assert.InRange(position.x, 4.9f, 5.1f);
		Assert.Equal(90, Yaw, 2);
		Assert.Equal(MathF.Sin(10 * MathF.PI / 180), GameObject.Find("Camera").transform.forward.y, 3);
	}

	[Fact]
	public void EscapePausesEverythingAndResumes()
	{
		Run("wait 0.02 Escape");
		Assert.Equal((LevelManager.TypeState.PauseMenu, 0f, CursorLockMode.None, true), (Level.stateGame, Time.timeScale, Cursor.lockState, Cursor.visible));
		Vector3 enemy = Level.enemyManager.inGame[0].transform.position;
		// At timeScale 0 no FixedUpdate runs and Time.time stays put, so in these 4 s nothing
		// moves, no shot is spent and no wave arrives.
		Run("wait 4 Vertical=1 Fire1");
		Assert.Equal((enemy, 2, 1f), (Level.enemyManager.inGame[0].transform.position, Level.enemyManager.inGame.Count, Bullets));
		Assert.Equal(new Vector3(0, 1, 0), GameObject.Find("Player").transform.position);
		// Temp is a LevelManager method reached through the Level object; it resumes play.
		Run("click Level Temp");
		Assert.Equal((LevelManager.TypeState.Ingame, 1f, CursorLockMode.Locked), (Level.stateGame, Time.timeScale, Cursor.lockState));
		Assert.Null(GameObject.Find("PauseMenu"));
		// The first Escape pauses and the second, one frame later, resumes.
		Run("wait 0.02 Escape", "wait 0.02 Escape");
		Assert.Equal(LevelManager.TypeState.Ingame, Level.stateGame);
	}

	[Fact]
	public void OptionsLogVolumesAndSetTheSensitivity()
	{
		// Debug.Log writes to the console, so the capture shows the two volumes; sensitivity and
		// Back log nothing, and carriage returns are dropped so either newline form matches.
		StringWriter log = new();
		Console.SetOut(log);
		Run("wait 0.02 Escape", "click Level PanelOptions", "click Options VolAmbiental 0.3", "click Options MusicController 0.7", "click Options LookSensitivity 2", "click Options Back");
		Assert.Equal("0.3\n0.7\n", log.ToString().Replace("\r", ""));
		Assert.Equal(LevelManager.TypeState.PauseMenu, Level.stateGame);
		// Ten frames of Mouse_X=1 now turn 20 degrees, 2 per frame, where Turn relies on 5 per
		// frame at the starting sensitivity.
		Run("wait 0.02 Escape", "wait 0.2 Mouse_X=1", "wait 0.02");
		Assert.Equal(20, Yaw, 2);
	}

	[Fact]
	public void PauseOptionsAndPanelsMoveBetweenStates()
	{
		// Facing the shop terminal, so the F presses below aim at it.
		Turn(-1);
		Run("wait 0.02 Escape", "click Level PanelOptions");
		Assert.Equal(LevelManager.TypeState.OptionsMenu, Level.stateGame);
		Run("wait 0.02 Escape");
		Assert.Equal(LevelManager.TypeState.PauseMenu, Level.stateGame);
		Assert.Null(GameObject.Find("Options"));
		Assert.NotNull(GameObject.Find("PauseMenu"));
		// F while paused opens no panel.
		Run("wait 0.02 F");
		Assert.Equal(LevelManager.TypeState.PauseMenu, Level.stateGame);
		Run("wait 0.02 Escape", "wait 0.02 F");
		Assert.Equal(LevelManager.TypeState.OnPanel, Level.stateGame);
		// Escape leaves the panel for Ingame and locks the cursor again.
		Run("wait 0.02 Escape", "wait 0.02");
		Assert.Equal((LevelManager.TypeState.Ingame, CursorLockMode.Locked), (Level.stateGame, Cursor.lockState));
		Assert.Null(GameObject.Find("Shop"));
	}

	[Fact]
	public void ShotsSpendBulletsPushTheEnemyAndLeaveMarks()
	{
		GameObject enemy = Level.enemyManager.inGame[0];
		// Two frames of Fire1 fire once, as the next Uzi shot needs 0.1 s; the enemy straight
		// ahead is hit and pushed along +z.
		Run("wait 0.04 Fire1");
		Assert.Equal(19f / 20, Bullets);
		Assert.Equal(90, enemy.GetComponent<Rigidbody>().velocity.z);
		Assert.NotNull(GameObject.Find("ImpactTarget(Clone)"));
		// A 5 degree turn takes the aim off the enemy, 0.1 s lets the gun fire again, and this
		// shot marks a surface instead.
		Run("wait 0.02 Mouse_X=1", "wait 0.1", "wait 0.02 Fire1");
		Assert.NotNull(GameObject.Find("ImpactObject(Clone)"));
		// After 2.1 s both marks are inactive and back in their pools, two in all.
		Run("wait 2.1");
		Assert.Null(GameObject.Find("ImpactTarget(Clone)"));
		Assert.Null(GameObject.Find("ImpactObject(Clone)"));
		Assert.Equal(2, Level.poolObj.poolImpactTargets.Count + Level.poolObj.poolImpactObjects.Count);
	}

	[Fact]
	public void ManualGunFiresOncePerPressAndAutoAtItsRate()
	{
		// 50 frames of Fire1 at 10 shots a second leave the Uzi between half and about two thirds
		// full.
		Run("wait 1 Fire1", "wait 0.02");
		Assert.InRange(Bullets, 0.5f, 0.65f);
		// Buying index 1 puts the Spas out; a full second of Fire1 then fires one shell, as it
		// shoots once per press.
		Level.weaponManager.weaponHolder.PurchaseWeapon(1);
		Run("wait 1 Fire1", "wait 0.02");
		Assert.Equal("Spas", ActiveWeapon);
		Assert.Equal(5f / 6, Bullets);
	}

	[Fact]
	public void ReloadStopsShootingThenFillsTheMagazine()
	{
		// One shot, then R starts the reload; Fire1 during the next second spends nothing, so
		// 19/20 remains.
		Run("wait 0.02 Fire1", "wait 0.02 R", "wait 1 Fire1");
		Assert.True(Find<Animator>("Uzi").bools["Reloading"]);
		Assert.Equal(19f / 20, Bullets);
		// 0.6 s more passes the 1.5 s reload and fills the magazine.
		Run("wait 0.6");
		Assert.False(Find<Animator>("Uzi").bools["Reloading"]);
		Assert.Equal(1f, Bullets);
	}

	[Fact]
	public void EmptyMagazineReloadsByItself()
	{
		// Three seconds at 10 shots a second would need 30 rounds, more than the Uzi's 20, so it
		// empties and reloads with no R; 1.6 s covers the 1.5 s reload.
		Run("wait 3 Fire1");
		Assert.True(Find<Animator>("Uzi").bools["Reloading"]);
		Run("wait 1.6");
		Assert.Equal(1f, Bullets);
	}

	[Fact]
	public void SwitchingWrapsBothWaysAndWaitsForTheGame()
	{
		WeaponSwitching holder = Level.weaponManager.weaponHolder;
		holder.PurchaseWeapon(0);
		holder.PurchaseWeapon(1);
		Assert.Equal("Spas", ActiveWeapon);
		// E from the Spas wraps to the Uzi, Q goes back to the Spas, and scrolling down goes to
		// the Rifle.
		Run("wait 0.02 E");
		Assert.Equal("Uzi", ActiveWeapon);
		Run("wait 0.02 Q");
		Assert.Equal("Spas", ActiveWeapon);
		Run("wait 0.02 Mouse_ScrollWheel=-1");
		Assert.Equal("Rifle", ActiveWeapon);
		// While paused, E changes nothing.
		Run("wait 0.02 Escape", "wait 0.02 E");
		Assert.Equal("Rifle", ActiveWeapon);
	}

	[Fact]
	public void WavesSpawnAtEachPointAndChaseThePlayer()
	{
		Assert.Equal(2, Level.enemyManager.inGame.Count);
		// Three more seconds bring the second wave, one enemy at each spawn point.
		Run("wait 3");
		Assert.Equal(4, Level.enemyManager.inGame.Count);
		Transform first = Level.enemyManager.inGame[0].transform;
		// After 3.1 s at speed 2 the first enemy has covered about 6.2 of its 20 units, and it
		// faces -z, toward the player.
		Assert.InRange(first.position.z, 13.6f, 14);
		Assert.Equal(-1, first.forward.z, 3);
	}

	[Fact]
	public void PoolReusesADeadEnemy()
	{
		GameObject first = Level.enemyManager.inGame[0];
		// 0.6 s of Uzi fire kills the first enemy, which becomes the only pool entry; the next
		// wave takes it back, making three with the survivor.
		Run("wait 0.6 Fire1");
		Assert.Equal(first, Assert.Single(Level.enemyManager.poolEnemy));
		Run("wait 3");
		Assert.Empty(Level.enemyManager.poolEnemy);
		Assert.True(first.activeSelf);
		Assert.Equal(3, Level.enemyManager.inGame.Count);
	}

	[Fact]
	public void KillGivesCashExpAndIndicatorsThatReturn()
	{
		Run("wait 0.6 Fire1");
		// One kill gives $5 and 5 exp, and the two indicators use the first cash and exp
		// materials.
		Assert.Equal(("$ 5", 5), (Text("CashText"), Stats.CurrentExp));
		Assert.Equal(new[] { "Cash0", "Exp0" }, Level.poolObj.inGame.Where(g => g.name == "Indicator(Clone)").Select(g => g.GetComponentInChildren<MeshRenderer>().material.name));
		Run("wait 2");
		Assert.Equal(2, Level.poolObj.poolIndicators.Count(g => !g.activeSelf));
	}

	[Fact]
	public void ExpRaisesTheLevelAndRegenerationHealsEveryFiveSeconds()
	{
		// 50 exp reach level 2: max health 70 with health still 60, 2 upgrade points, and the next
		// threshold at 150.
		Stats.ExpMody(50);
		Stats.Regen(3);
		Run("wait 0.02");
		Assert.Equal(("Lv. 2", "60 / 70", 2, 150), (Text("LevelText"), Text("HealthText"), Stats.PointsUpgrade, Stats.MaxExp));
		// Healing comes at the 5 s mark: 60 until 4.9 s, 66 by 5.1 s, and the next step stops at
		// the 70 maximum.
		Run("wait 4.9");
		Assert.Equal("60 / 70", Text("HealthText"));
		Run("wait 0.2");
		Assert.Equal("66 / 70", Text("HealthText"));
		Run("wait 5.1");
		Assert.Equal("70 / 70", Text("HealthText"));
	}

	[Fact]
	public void LevelThresholdsGrowAndStopAtTheCap()
	{
		// 150 exp reach level 3 with a threshold of 300; a huge amount stops at level 25 with 300
		// max health and 48 points, 2 per level gained.
		Stats.ExpMody(150);
		Run("wait 0.1");
		Assert.Equal((3, 300), (Stats.CurrentLevel, Stats.MaxExp));
		Stats.ExpMody(100000);
		Run("wait 1");
		Assert.Equal((25, 300, 48), (Stats.CurrentLevel, Stats.MaxHealth, Stats.PointsUpgrade));
	}

	[Fact]
	public void HudShowsHealthLevelCashAndBullets()
	{
		Assert.Equal(("60 / 60", "Lv. 1", "$ 0", 1f), (Text("HealthText"), Text("LevelText"), Text("CashText"), Bullets));
		Assert.Equal(1000, Find<RectTransform>("HealthBar").sizeDelta.x, 2);
	}

	[Fact]
	public void TerminalOpensItsPanelAndPointsOfViewWrap()
	{
		// Each Alpha5 moves the camera to the other point of view, third person and then back to
		// first.
		Run("wait 0.02 Alpha5");
		Assert.Equal(GameObject.Find("ThirdPerson").transform.position, GameObject.Find("Camera").transform.position);
		Run("wait 0.02 Alpha5");
		Assert.Equal(GameObject.Find("FirstPerson").transform.position, GameObject.Find("Camera").transform.position);
		OpenTerminal(-1);
		Assert.Equal((LevelManager.TypeState.OnPanel, CursorLockMode.None, true), (Level.stateGame, Cursor.lockState, Cursor.visible));
		Assert.NotNull(GameObject.Find("Shop"));
	}

	[Fact]
	public void ShopSellsTheRifleForItsPrice()
	{
		// 200 cash buys the Rifle and leaves $0; the Spas button stays locked before the Rifle is
		// bought.
		Stats.CashMody(200);
		OpenTerminal(-1);
		Assert.Equal(("toSale", "locked"), (Find<Image>("RifleButton").sprite.name, Find<Image>("SpasButton").sprite.name));
		// Buying closes the shop and returns to Ingame with the Rifle out; reopening shows it
		// bought.
		Run("click Shop Weapon 0", "wait 0.02");
		Assert.Equal(("$ 0", "Rifle", LevelManager.TypeState.Ingame), (Text("CashText"), ActiveWeapon, Level.stateGame));
		Assert.Null(GameObject.Find("Shop"));
		Run("wait 0.02 F", "wait 0.02");
		Assert.Equal("bought", Find<Image>("RifleButton").sprite.name);
	}

	[Fact]
	public void ShopWithTooLittleCashBuysNothing()
	{
		Stats.CashMody(499);
		OpenTerminal(-1);
		// The Spas click with 499 cash leaves cash, gun and state as they were; ClosePanel then
		// closes the reopened shop.
		Run("click Shop Weapon 1", "wait 0.02");
		Assert.Equal(("$ 499", "Uzi", LevelManager.TypeState.Ingame), (Text("CashText"), ActiveWeapon, Level.stateGame));
		Run("wait 0.02 F", "wait 0.02", "click Shop ClosePanel", "wait 0.02");
		Assert.Null(GameObject.Find("Shop"));
	}

	[Fact]
	public void UpgradesSpendPointsAndRaiseTheRewards()
	{
		// 150 exp give level 3 and 4 points; 150 of 300 exp makes the bar 500 wide.
		Stats.ExpMody(150);
		Run("wait 0.04");
		OpenTerminal(1);
		Assert.Equal(("4", "150 / 300", "Lv. 3", 500f), (Text("PointsText"), Text("ExpText"), Text("LevelUpgradeText"), Find<RectTransform>("ExpBar").sizeDelta.x));
		// One tier-0 upgrade per branch, a point each, takes the points from 4 to 1.
		Run("click Upgrades Regeneration 0", "wait 0.02", "click Upgrades Dinero 0", "wait 0.02", "click Upgrades Exp 0", "wait 0.02");
		Assert.Equal(("1", "bought"), (Text("PointsText"), Find<Image>("Dinero0").sprite.name));
		// At level 3 the maximum is 80, and 5 s with the Regeneration upgrade raise health from 60
		// to 62.
		Run("click Upgrades ClosePanel", "wait 5");
		Assert.Equal("62 / 80", Text("HealthText"));
		Turn(-1);
		// A kill now gives $10 and 10 exp, double the base reward, with the second cash and exp
		// materials.
		Run("wait 0.6 Fire1");
		Assert.Equal(("$ 10", 160), (Text("CashText"), Stats.CurrentExp));
		Assert.Equal(new[] { "Cash1", "Exp1" }, Level.poolObj.inGame.Where(g => g.name == "Indicator(Clone)").Select(g => g.GetComponentInChildren<MeshRenderer>().material.name));
	}

	[Fact]
	public void UpgradeTiersGoInOrderAndCostTheirPoints()
	{
		Stats.ExpMody(50);
		Run("wait 0.02");
		OpenTerminal(1);
		// Tier 1 of Exp before tier 0 buys nothing: the points stay at 2 and plusExp at 0.
		Run("click Upgrades Exp 1", "wait 0.02");
		Assert.Equal(("2", 0), (Text("PointsText"), Level.enemyManager.plusExp));
		// Dinero0 takes one point and sets plusCash to 5; the last point does not buy Dinero1,
		// which stays locked, and Exp0 is still on sale.
		Run("click Upgrades Dinero 0", "wait 0.02", "click Upgrades Dinero 1", "wait 0.02");
		Assert.Equal(("1", 5, "locked", "toSale"), (Text("PointsText"), Level.enemyManager.plusCash, Find<Image>("Dinero1").sprite.name, Find<Image>("Exp0").sprite.name));
	}
}
