/*
 * Checks getting into and out of the car through the select script's USE button, each test on a
 * fresh Scene where 0.1 s has played and the car already touches the player. Entering hands the
 * camera, the radar's main target and the player's parent to the car, hides and freezes the player
 * and turns on car controls; leaving undoes it. Further tests cover refused entries, the car's
 * destruction, leaving at speed and a mission car's arrow.
 */
using UnityEngine;
using Xunit;

public class CarTests
{
	Scene scene = new Scene ();
	CarControl car;
	GTA_Controller gta;

	public CarTests ()
	{
		car = scene.car.GetComponent<CarControl> ();
		gta = scene.player.GetComponent<GTA_Controller> ();
		Scene.Play (0.1f);
		// The touch is what makes the use button show, which the first test checks before pressing
		// USE.
		Scene.Touch (scene.car, scene.player);
	}

	[Fact]
	public void TakingACar_AndLeavingIt ()
	{
		Assert.True (scene.select.button_use.activeSelf);
		scene.select.button_USE ();
		Assert.Same (scene.car.transform, scene.camera.GetComponent<GTA_CameraOrbit> ().target);
		Assert.Same (scene.car.transform, scene.player.transform.parent);
		Assert.False (gta.body_renderer.gameObject.activeSelf || gta.weapon_bon.gameObject.activeSelf || gta.enabled);
		Assert.True (scene.player.rigidbody.isKinematic && scene.player.collider.isTrigger);
		Assert.False (scene.select.button_control_player.activeSelf);
		Assert.True (scene.select.button_control_Vehicle.activeSelf);
		Assert.True (car.controlsEnabled && UI_element.status_player);
		Assert.Same (scene.car, scene.select.radar.mainTarget);
		Assert.True (scene.camera.GetComponent<UI_element> ().anim_image_warp.IsPlaying ("Locate_Disable"));

		scene.car.rigidbody.velocity = new Vector3 (0, 0, 15);
		Scene.Play (0.2f);
		// At 15 units per second the radar is expected to reach a render size of 80 and a range of
		// 60, to three decimals.
		Assert.Equal (80, scene.select.radar.renderSize, 3);
		Assert.Equal (60, scene.select.radar.radarDistance, 3);

		scene.car.transform.position = new Vector3 (10, 0, 10);
		scene.car.transform.rotation = Quaternion.Euler (0, 90, 0);
		scene.select.button_USE ();
		// With the car yawed 90 degrees its local left (-1, 0, 0) points along world +z, so (10,
		// 0.5, 11) is one unit to the car's left and half a unit up.
		Assert.Equal (new Vector3 (10, 0.5f, 11), scene.player.transform.position);
		Assert.Null (scene.player.transform.parent);
		Assert.True (gta.body_renderer.gameObject.activeSelf && gta.weapon_bon.gameObject.activeSelf && gta.enabled);
		// At 15, below the 20 of the drop test, leaving sets no Drop and the player is solid at
		// once.
		Assert.False (scene.player.rigidbody.isKinematic || scene.player.collider.isTrigger || gta.Drop);
		Assert.False (car.controlsEnabled || UI_element.status_player || scene.select.button_use.activeSelf);
		Assert.Same (scene.player, scene.select.radar.mainTarget);
	}

	[Fact]
	public void Use_IsRefusedWhileTheCarChasesOrABoxIsCarried ()
	{
		// Each refusal is checked alone: the chase flag is cleared before the carry flag is set,
		// and neither press may set the status or parent the player.
		car.search_target = true;
		scene.select.button_USE ();
		Assert.False (UI_element.status_player);
		car.search_target = false;
		IK_Manager.current_is_stealing = true;
		scene.select.button_USE ();
		Assert.False (UI_element.status_player);
		Assert.Null (scene.player.transform.parent);
	}

	[Fact]
	public void CarDestroyedWithThePlayerInside_PutsThePlayerOutWith100Damage ()
	{
		scene.select.button_USE ();
		Scene.Play (0.1f);
		// Zero HP on the car with the player inside must, a frame later, put the player out with
		// their own HP at 0.
		scene.car.GetComponent<HP_obj> ().HP = 0;
		Scene.Play (0.1f);
		Assert.False (UI_element.status_player);
		Assert.Null (scene.player.transform.parent);
		Assert.Equal (0, scene.player.GetComponent<HP_obj> ().HP);
	}

	[Fact]
	public void LeavingAbove20_DropsThePlayer_SolidAgainASecondLater ()
	{
		scene.select.button_USE ();
		scene.car.rigidbody.velocity = new Vector3 (0, 0, 25);
		Scene.Play (0.2f);
		scene.select.button_USE ();
		Assert.True (gta.Drop && scene.player.rigidbody.isKinematic && scene.player.collider.isTrigger);
		// Drop is still on 0.9 s after leaving and clears by 1.0 s, together with the kinematic
		// and trigger flags.
		Scene.Play (0.9f);
		Assert.True (gta.Drop);
		Scene.Play (0.1f);
		Assert.False (gta.Drop || scene.player.rigidbody.isKinematic || scene.player.collider.isTrigger);
	}

	[Fact]
	public void MissionTargetCar_LosesItsArrowWhenTaken_GetsANewOneWhenLeft ()
	{
		Missions missions = scene.camera.GetComponent<Missions> ();
		PlayerPrefs.SetInt ("MissionTime", 1);
		car.isMainTarget = true;
		missions.CreateArrow (scene.car);
		GameObject arrow = missions.carArrow;
		scene.select.button_USE ();
		// == is used instead of Assert.Null so a destroyed arrow counts as null through the
		// engine's equality, though the variable still holds it.
		Assert.True (arrow == null);
		scene.select.button_USE ();
		Assert.True (missions.carArrow);
		Scene.Play (0.1f);
		// A frame after leaving, the new arrow sits 4 units above the car.
		Assert.Equal (scene.car.transform.position + new Vector3 (0, 4, 0), missions.carArrow.transform.position);
	}
}
