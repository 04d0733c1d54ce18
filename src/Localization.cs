/*
 * Holds the game's fixed English texts in static fields. Mission_Controller reads them: it picks
 * Text_Messages entries by id and reads Text_Add_Time by name.
 */
using UnityEngine;

public class Localization : MonoBehaviour
{
	public Missions _Missions;

	public static string Text_Timer = "Time";
	public static string Text_lvl_mission = "Level";
	public static string Text_Free_Place = "Free places";
	public static string Text_Add_Time = "Bonus time";
	// Mission messages by id.
	public static string[] Text_Messages = {
		"Time is up",
		"Level",
		"Mission failed",
		"Mission complete",
		"Put your weapon away to pick it up"
	};
}
