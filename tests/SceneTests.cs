/*
 * Checks scene scripts against a fresh Scene each: loot pickup and expiry, the police car's
 * tracking, obstacle avoidance and flashers, dest_obj's lifetime and the scene exit. The xUnit
 * attribute below holds for the whole assembly, so every test class runs one after another, as
 * they share static state such as PlayerPrefs, the UI_element counters and the engine's scene
 * list.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SceneTests
{
	Scene scene = new Scene ();

	[Fact]
	public void Loot_GivesMoneyAWeaponOrRandomAmmo ()
	{
		Scene.Play (0.1f);
		Scene.Touch (scene.loot, scene.player);
		// Money loot pays between 10 and 29 and is destroyed on touch.
		Assert.InRange (PlayerPrefs.GetInt ("pl_m"), 10, 29);
		Assert.True (scene.loot == null);
		Assert.True (UI_element.enable_add_loot);

		add_loot uzi = new GameObject ("Uzi").AddComponent<add_loot> ();
		uzi.cur_loot = add_loot.loot_States.uzi;
		uzi.isWeapon = true;
		// From 100, the uzi adds 60 rounds, marks gun 2 as bought and sets slot 2 of the UI's
		// buy_gun.
		UI_element.ammunition_SUBMACHINEGUN = 100;
		Scene.Play (0.1f);
		Scene.Touch (uzi.gameObject, scene.player);
		Assert.Equal (1, PlayerPrefs.GetInt ("buy_gun_2"));
		Assert.Equal (160, UI_element.ammunition_SUBMACHINEGUN);
		Assert.Equal (1, scene.camera.GetComponent<UI_element> ().buy_gun [2]);

		// Every count starts at 100 so exactly one rising above it shows random ammo fills one
		// kind; guns 1, 3 and 7 staying unbought shows it buys none.
		UI_element.ammunition_HANDGUN = UI_element.ammunition_SUBMACHINEGUN = UI_element.ammunition_SHOTGUN = 100;
		UI_element.ammunition_DAO_12 = UI_element.ammunition_RIFLE = UI_element.ammunition_M16 = UI_element.ammunition_HEAVY = 100;
		add_loot ammo = new GameObject ("Ammo").AddComponent<add_loot> ();
		ammo.cur_loot = add_loot.loot_States.randomAmmo;
		Scene.Play (0.1f);
		Scene.Touch (ammo.gameObject, scene.player);
		int[] counts = { UI_element.ammunition_HANDGUN, UI_element.ammunition_SUBMACHINEGUN, UI_element.ammunition_SHOTGUN,
			UI_element.ammunition_DAO_12, UI_element.ammunition_RIFLE, UI_element.ammunition_M16, UI_element.ammunition_HEAVY };
		Assert.Single (counts, n => n > 100);
		Assert.DoesNotContain (counts, n => n < 100);
		Assert.Equal (0, PlayerPrefs.GetInt ("buy_gun_1") + PlayerPrefs.GetInt ("buy_gun_3") + PlayerPrefs.GetInt ("buy_gun_7"));
	}

	[Fact]
	public void Loot_MoneyAndAmmoExpireAfter15Seconds_WeaponsStay ()
	{
		add_loot ammo = new GameObject ("Ammo").AddComponent<add_loot> ();
		ammo.cur_loot = add_loot.loot_States.randomAmmo;
		add_loot rifle = new GameObject ("Rifle").AddComponent<add_loot> ();
		rifle.cur_loot = add_loot.loot_States.ak47;
		rifle.isWeapon = true;
		// At 15 s money and ammo loot remain, the ammo resting at height 0.3; by 15.5 s both are
		// gone, while the weapon is still there 60 s later at 1.1.
		Scene.Play (15, 0.5f);
		Assert.True (scene.loot && ammo);
		Assert.Equal (0.3f, ammo.transform.position.y, 3);
		Scene.Play (0.5f, 0.5f);
		Assert.True (scene.loot == null && ammo == null);
		Scene.Play (60, 0.5f);
		Assert.True (rifle);
		Assert.Equal (1.1f, rifle.transform.position.y, 3);
	}

	[Fact]
	public void PoliceCar_TakesThePlayerAndSteersTowardIt ()
	{
		CarControl cop = scene.police.GetComponent<CarControl> ();
		cop.search_target = true;
		// AngleAxis (30, up) turns (0, 0, 10) into about (5, 0, 8.66), 10 units away and 30
		// degrees from +z toward +x; one frame picks the player as the tracking target and the
		// next steers both front wheels 30 degrees.
		scene.player.transform.position = scene.police.transform.position + Quaternion.AngleAxis (30, Vector3.up) * new Vector3 (0, 0, 10);
		Scene.Play (0.1f);
		Assert.Same (scene.player.transform, scene.police.GetComponent<car_sensor_AI> ().target_tracking);
		Scene.Play (0.1f);
		Assert.Equal (30, cop.Wheel_coll [0].steerAngle, 3);
		Assert.Equal (30, cop.Wheel_coll [1].steerAngle, 3);
		Assert.Equal (1.5f, cop.motorInput);
	}

	[Fact]
	public void PoliceCar_BrakesAndSteersAwayFromAnObstacle_ReversesWhenStuck ()
	{
		CarControl cop = scene.police.GetComponent<CarControl> ();
		cop.search_target = true;
		GameObject wall = new GameObject ("Wall");
		wall.AddComponent<BoxCollider> ().size = new Vector3 (10, 4, 1);
		// The 10 by 4 by 1 wall spans 7.5 to 8.5 ahead along z, so a forward box raycast finds its
		// face at 7.5; at that range the rear wheels brake at 10 and the front steer -12.5 while
		// still driving at 1.5.
		wall.transform.position = scene.police.transform.position + new Vector3 (0, 0, 8);
		Scene.Play (0.2f);
		Assert.Equal (10, cop.Wheel_coll [2].brakeTorque);
		Assert.Equal (10, cop.Wheel_coll [3].brakeTorque);
		Assert.Equal (-12.5f, cop.Wheel_coll [0].steerAngle, 3);
		Assert.Equal (1.5f, cop.motorInput);

		// At 3 ahead, face at 2.5, the car reverses; with the wall gone it keeps reversing for 1.8
		// s with brakes released and drives forward again by 2.1 s.
		wall.transform.position = scene.police.transform.position + new Vector3 (0, 0, 3);
		Scene.Play (0.1f);
		Assert.Equal (-1, cop.motorInput);
		Object.Destroy (wall);
		Scene.Play (1.8f);
		Assert.Equal (-1, cop.motorInput);
		Assert.Equal (0, cop.Wheel_coll [2].brakeTorque);
		Scene.Play (0.3f);
		Assert.Equal (1.5f, cop.motorInput);
	}

	[Fact]
	public void Flashers_AlternateEvery03SecondsWhileChasing_AllOffAndSilentAfter ()
	{
		CarControl cop = scene.police.GetComponent<CarControl> ();
		AudioSource siren = scene.police.GetComponent<AudioSource> ();
		cop.search_target = true;
		// Checked at 0.15, 0.3 and 0.6 s: whites on at 0.3 and reds at 0.6, so the pairs swap
		// every 0.3 s; 0.15 s after the chase ends all are off and the siren stops.
		Scene.Play (0.15f, 0.15f);
		Assert.True (siren.isPlaying);
		Assert.False (scene.white [1].activeSelf || scene.red [1].activeSelf);
		Scene.Play (0.15f, 0.15f);
		Assert.True (scene.white [0].activeSelf && scene.white [1].activeSelf);
		Assert.False (scene.red [0].activeSelf || scene.red [1].activeSelf);
		Scene.Play (0.3f, 0.15f);
		Assert.True (scene.red [0].activeSelf && scene.red [1].activeSelf);
		Assert.False (scene.white [0].activeSelf || scene.white [1].activeSelf);
		Scene.Play (0.15f, 0.15f);
		cop.search_target = false;
		Scene.Play (0.15f, 0.15f);
		Assert.False (siren.isPlaying);
		Assert.False (scene.red [0].activeSelf || scene.red [1].activeSelf || scene.white [0].activeSelf || scene.white [1].activeSelf);
	}

	[Fact]
	public void DestObj_IsGoneAfter5Seconds_NotBefore ()
	{
		GameObject shell = new GameObject ("Shell");
		shell.AddComponent<dest_obj> ();
		// Still present at 5 s and gone by 5.5 s.
		Scene.Play (5, 0.5f);
		Assert.True (shell);
		Scene.Play (0.5f, 0.5f);
		Assert.True (shell == null);
	}

	[Fact]
	public void SceneExit_LoadsTestlevelForThePlayerOnly ()
	{
		// A police touch loads nothing, so the level name stays null; only the player's touch
		// loads testlevel.
		Scene.Touch (scene.exit, scene.police);
		Assert.Null (Application.loadedLevelName);
		Scene.Touch (scene.exit, scene.player);
		Assert.Equal ("testlevel", Application.loadedLevelName);
	}
}
