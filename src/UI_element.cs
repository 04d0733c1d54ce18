using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's HUD on the main camera: ammunition counts, owned guns and the buttons that change with the
/// player's state.
/// </summary>
public class UI_element : MonoBehaviour
{
	public static int ammunition_HANDGUN;
	public static int ammunition_SUBMACHINEGUN;
	public static int ammunition_SHOTGUN;
	public static int ammunition_DAO_12;
	public static int ammunition_RIFLE;
	public static int ammunition_M16;
	public static int ammunition_HEAVY;

	public static bool enable_add_loot;
	// True while the player is in a car.
	public static bool status_player;

	// 1 marks gun N as owned.
	public int[] buy_gun = new int[8];
	public Animation anim_image_warp;
	public Image button_select_weapon;
}
