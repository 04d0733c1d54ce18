// The start: plays the scene for a few seconds as a player would and prints what happens.
using System;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Scene scene = new Scene ();
		// This one 0.1 s frame lets Engine.Frame send every enabled behaviour its Start before the
		// example reads or drives any of them.
		Scene.Play (0.1f);

		// Raises CarControl's chase flag directly. Play (0.5f) then runs five 0.1 s frames for the
		// police car's scripts to react.
		CarControl cop = scene.police.GetComponent<CarControl> ();
		cop.search_target = true;
		Scene.Play (0.5f);
		Console.WriteLine ("Police car chasing the player: siren " + (scene.police.GetComponent<AudioSource> ().isPlaying ? "on" : "off")
			+ ", lights white " + scene.white [0].activeSelf + " red " + scene.red [0].activeSelf
			+ ", front wheels steer " + cop.Wheel_coll [0].steerAngle.ToString ("F1") + ", motor " + cop.motorInput);
		Scene.Play (0.4f);
		Console.WriteLine ("0.4 s later: lights white " + scene.white [0].activeSelf + " red " + scene.red [0].activeSelf);
		cop.search_target = false;
		Scene.Play (0.1f);
		Console.WriteLine ("Chase over: siren " + (scene.police.GetComponent<AudioSource> ().isPlaying ? "on" : "off")
			+ ", lights white " + scene.white [0].activeSelf + " red " + scene.red [0].activeSelf);

		// Touch only sends OnTriggerEnter with the player's CapsuleCollider, and positions play no
		// part. Afterward, scene.loot == null is true once the object has been destroyed, because
		// destroyed objects compare equal to null.
		Scene.Touch (scene.loot, scene.player);
		Console.WriteLine ("Loot picked up: money " + PlayerPrefs.GetInt ("pl_m") + ", pickup gone " + (scene.loot == null));

		scene.player.transform.position = new Vector3 (-5, 0, -2);
		// CarControl.OnTriggerEnter sees the Player tag while status_player is false, so it makes
		// this car select_control's control_object and shows the USE button.
		Scene.Touch (scene.car, scene.player);
		Console.WriteLine ("Player walks into the car: USE button shown " + scene.select.button_use.activeSelf);
		scene.select.button_USE ();
		Scene.Play (0.1f);
		Console.WriteLine ("USE: player in the car " + UI_element.status_player + ", camera on " + scene.camera.GetComponent<GTA_CameraOrbit> ().target.name);
		// Moving the car 20 units first lets the printed exit position tell the car's new spot
		// apart from where the player got in.
		scene.car.transform.position = new Vector3 (-5, 0, 20);
		scene.select.button_USE ();
		Console.WriteLine ("USE again: player out at " + scene.player.transform.position + ", in the car " + UI_element.status_player);

		scene.ads.button_game (1);
		// Application.OpenURL only records the URL, and the Scene constructor reset it to null, so
		// a non-null value means the button asked for a page.
		Console.WriteLine ("Promo button 1: money " + PlayerPrefs.GetInt ("pl_m") + ", store page opened " + (Application.openedURL != null)
			+ ", button shown " + scene.ads.game_button [1].activeSelf);
		// UI_element.buy_gun is still all zeros here, so no gun is owned when this button is
		// pressed.
		scene.shop.id_weapon_button (2);
		Scene.Play (0.1f);
		Console.WriteLine ("Weapon button 2 with guns missing: starter kit shown " + scene.shop.StarterKit_Panel.activeSelf);

		Mission_Pizza_infin pizza = scene.pizza;
		// Read before the mission so that the final print shows the round's reward as a
		// difference.
		int money = PlayerPrefs.GetInt ("pl_m");
		scene.player.transform.position = Vector3.zero;
		pizza.Start_Mission ();
		Scene.Play (1);
		Console.WriteLine ("Pizza mission started: " + pizza.text_Time.text + "| " + pizza.text_LVL.text + " | " + pizza.text_Count.text);
		Scene.Play (1);
		Console.WriteLine ("A second later: " + pizza.text_Time.text);
		// IK_Manager's Update casts a 2-unit ray along +z from 0.5 above the player, covering z
		// 3.5 to 5.5. That span takes in the first box's local spot (0, 0.5, 5) in Pizza_obj. The
		// next frame runs that ray before Button_UP.
		scene.player.transform.position = new Vector3 (0, 0, 3.5f);
		Scene.Play (0.1f);
		pizza.Button_UP ();
		Console.WriteLine ("Pick button in front of a box: carrying it " + IK_Manager.current_is_stealing);
		// The registered prefab was taken out of Engine.scene, so this tag can only find the body
		// of the spawned pizza car. Its parent, Car_pizza, holds the CarControl.
		GameObject body = GameObject.FindWithTag ("TrafficCar");
		GameObject carPizza = body.transform.parent.gameObject;
		scene.player.transform.position = carPizza.transform.position + new Vector3 (0, 0, -3);
		pizza.Button_Down ();
		Scene.Play (0.1f);
		Console.WriteLine ("Put into the pizza car: boxes in the car " + pizza.Steal_Count + ", " + pizza.text_Count.text);
		Scene.Touch (carPizza, scene.player);
		scene.select.button_USE ();
		GameObject point = Array.Find (scene.points, p => p.activeSelf);
		carPizza.transform.position = point.transform.position;
		// CarControl.Update resets Speed from this velocity's magnitude, 10 here, every frame, so
		// the later print shows whether the mission changed the car's velocity.
		carPizza.rigidbody.velocity = new Vector3 (0, 0, 10);
		// Mission_AddTimer accepts the body because its parent is still named Car_pizza:
		// Instantiate adds "(Clone)" only to the root copy. With boxes in the car, the touch
		// counts a delivery and hides the point.
		Scene.Touch (point, body);
		Scene.Play (0.1f);
		Console.WriteLine ("Driven to " + point.name + ": delivered " + !point.activeSelf + ", finish point shown " + scene.finishPoint.gameObject.activeSelf);
		carPizza.transform.position = scene.finishPoint.transform.position;
		// At the finish point Mission_AddTimer only sets isRetransform_Pizza. The 15 frames of
		// Play (1.5f) give the mission time to act on it.
		Scene.Touch (scene.finishPoint.gameObject, body);
		Scene.Play (1.5f);
		Console.WriteLine ("Finish point: car speed " + carPizza.GetComponent<CarControl> ().Speed + ", player out " + !UI_element.status_player
			+ ", money +" + (PlayerPrefs.GetInt ("pl_m") - money) + ", message \"" + scene.controller.text_Message.text + "\"");
		Console.WriteLine ("Next round: " + pizza.text_LVL.text + ", boxes " + GameObject.FindGameObjectsWithTag ("Steal").Length
			+ ", delivery points " + Array.FindAll (scene.points, p => p.activeSelf).Length);

		// Application.LoadLevel only records the name, so this print shows which level the exit
		// asked for.
		Scene.Touch (scene.exit, scene.player);
		Console.WriteLine ("Scene exit reached: loading level " + Application.loadedLevelName);
	}
}
