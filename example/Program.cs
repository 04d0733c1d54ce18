// The start: plays the scene for a few seconds as a player would and prints what happens.
using System;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Scene scene = new Scene ();
		Scene.Play (0.1f);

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

		Scene.Touch (scene.loot, scene.player);
		Console.WriteLine ("Loot picked up: money " + PlayerPrefs.GetInt ("pl_m") + ", pickup gone " + (scene.loot == null));

		Scene.Touch (scene.exit, scene.player);
		Console.WriteLine ("Scene exit reached: loading level " + Application.loadedLevelName);
	}
}
