/*
 * Plays the endless pizza mission through its public buttons: StartMission starts it, moves the
 * player to (0, 0, 3.5), plays two frames and returns the object tagged TrafficCar, whose parent
 * the tests treat as the mission car. One test walks a full round from picking a box to level 2;
 * the others check the fire-mode refusal, timer expiry, a destroyed car, box pointers on leaving
 * the car and Import's waypoint list.
 */
using System;
using UnityEngine;
using Xunit;

public class PizzaTests
{
	Scene scene = new Scene ();
	Mission_Pizza_infin pizza;

	public PizzaTests ()
	{
		pizza = scene.pizza;
		Scene.Play (0.1f);
	}

	GameObject StartMission ()
	{
		pizza.Start_Mission ();
		Scene.Play (0.1f);
		scene.player.transform.position = new Vector3 (0, 0, 3.5f);
		Scene.Play (0.1f);
		return GameObject.FindWithTag ("TrafficCar");
	}

	[Fact]
	public void OneRound_PickLoadDriveDeliverAndFinish_LeadsToLevel2 ()
	{
		GameObject body = StartMission ();
		GameObject car = body.transform.parent.gameObject;
		Assert.Equal (1, PlayerPrefs.GetInt ("MissionTime"));
		string time = pizza.text_Time.text;
		Scene.Play (1);
		Assert.NotEqual (time, pizza.text_Time.text);
		// StartMission's 0.2 s plus this second make 1.2 s, leaving 118.8 of a 120 s limit, shown
		// with seconds cut to 1 : 58 and a trailing space.
		Assert.Equal ("Time 1 : 58 ", pizza.text_Time.text);
		Assert.Equal ("Level 1", pizza.text_LVL.text);

		pizza.Button_UP ();
		Assert.True (IK_Manager.current_is_stealing);
		// Standing 3 units behind the car and holding F for a frame loads the carried box; a count
		// of 1 with 2 free places means the car holds three.
		scene.player.transform.position = car.transform.position + new Vector3 (0, 0, -3);
		Engine.Hold (KeyCode.F, true);
		Scene.Play (0.1f);
		Engine.Hold (KeyCode.F, false);
		Assert.Equal (1, pizza.Steal_Count);
		Assert.Equal ("Free places 2", pizza.text_Count.text);

		Scene.Touch (car, scene.player);
		scene.select.button_USE ();
		// Entering the car leaves one waypoint active; touching it hides it, and a frame later the
		// finish point appears.
		GameObject point = Array.Find (scene.points, p => p.activeSelf);
		car.rigidbody.velocity = new Vector3 (0, 0, 10);
		Scene.Touch (point, scene.player);
		Assert.False (point.activeSelf);
		Scene.Play (0.1f);
		Assert.True (scene.finishPoint.gameObject.activeSelf);
		// The finish is touched by the TrafficCar-tagged body, not the player; 1.5 s later the car
		// has stopped, the player is out, 20 money is paid and level 2 lays out two boxes and two
		// waypoints.
		Scene.Touch (scene.finishPoint.gameObject, body);
		Scene.Play (1.5f);
		Assert.Equal (0, car.GetComponent<CarControl> ().Speed);
		Assert.False (UI_element.status_player);
		Assert.Equal (20, PlayerPrefs.GetInt ("pl_m"));
		Assert.StartsWith ("Bonus time", scene.controller.text_Message.text);
		Assert.Equal ("Level 2", pizza.text_LVL.text);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Steal").Length);
		Assert.Equal (2, Array.FindAll (scene.points, p => p.activeSelf).Length);
	}

	[Fact]
	public void PickButtonWhileShooting_GivesMessage4AndPicksNothing ()
	{
		StartMission ();
		// An active fire button makes Button_UP show message 4 instead of picking a box.
		scene.controller.Button_Fire.gameObject.SetActive (true);
		pizza.Button_UP ();
		Assert.Equal (Localization.Text_Messages [4], scene.controller.text_Message.text);
		Assert.False (IK_Manager.current_is_stealing);
	}

	[Fact]
	public void TimerRunningOut_EndsTheMission ()
	{
		// The start point is hidden first so its return, and its being added to the radar, can be
		// seen when the mission ends.
		scene.startPoint.gameObject.SetActive (false);
		StartMission ();
		// With StartMission's 0.2 s this reaches 119.7 s and the mission is still on; the next 0.5
		// s passes 120 s and ends it.
		Scene.Play (119.5f, 0.5f);
		Assert.Equal (1, PlayerPrefs.GetInt ("MissionTime"));
		Scene.Play (0.5f, 0.5f);
		Assert.Equal (Localization.Text_Messages [0], scene.controller.text_Message.text);
		Assert.Equal (0, PlayerPrefs.GetInt ("MissionTime"));
		Assert.True (scene.startPoint.gameObject.activeSelf && scene.startPoint.is_added_To_Radar);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Steal"));
		Assert.False (pizza.isMission || scene.player.GetComponent<IK_Manager> ().Button_Pick.gameObject.activeSelf);
	}

	[Fact]
	public void DestroyedPizzaCar_EndsTheMission_WreckGoes2SecondsLater ()
	{
		GameObject car = StartMission ().transform.parent.gameObject;
		car.GetComponent<HP_obj> ().HP = 0;
		Scene.Play (0.5f, 0.5f);
		Assert.Equal (Localization.Text_Messages [2], scene.controller.text_Message.text);
		Assert.False (pizza.isMission);
		// The mission ends within the first 0.5 s; the wreck is still there at 2 s in all and gone
		// by 2.5 s.
		Scene.Play (1.5f, 0.5f);
		Assert.True (car);
		Scene.Play (0.5f, 0.5f);
		Assert.True (car == null);
	}

	[Fact]
	public void ExitCarDuringCollection_ShowsTheBoxPointersAgain ()
	{
		StartMission ();
		// The pointer is a clone beside a Steal box under the same parent; picking hides it and
		// leaving the car shows it again.
		GameObject pointer = GameObject.FindWithTag ("Steal").transform.parent.Find ("Pointer(Clone)").gameObject;
		Assert.True (pointer.activeSelf);
		pizza.Button_UP ();
		Assert.False (pointer.activeSelf);
		pizza.Exit_Car (true);
		Assert.True (pointer.activeSelf);
	}

	[Fact]
	public void Import_FillsWaypointsFromTheObjectsTaggedEarth_AndHandsEachItsController ()
	{
		// Every point is activated and its controller cleared, so the test sees Import list them
		// in the order of scene.points and set the controller again.
		foreach (GameObject point in scene.points) {
			point.SetActive (true);
			point.GetComponent<Mission_AddTimer> ().scr_Mission_Controller = null;
		}
		pizza.Import ();
		Assert.Equal (scene.points.Length, pizza.Waypoints.Length);
		for (int i = 0; i < scene.points.Length; i++) {
			Assert.Same (scene.points [i].GetComponent<RadarTarget> (), pizza.Waypoints [i]);
			Assert.Same (scene.controller, scene.points [i].GetComponent<Mission_AddTimer> ().scr_Mission_Controller);
		}
	}
}
