/*
 * Shows one button per promoted game. Pressing a button adds money_add to the stored pl_m value,
 * saves a per-game flag that keeps the button hidden on later runs, and opens that game's store
 * link.
 */
using UnityEngine;

public class ads_game : MonoBehaviour
{
	public GameObject[] game_button;
	public int money_add;

	private int money;
	private int active_game;
	private string[] game_URL;

	// Use this for initialization
	void Start ()
	{
		game_URL = new string[game_button.Length];
		game_URL [0] = "market://details?id=com.TelvoVio.ClashOfCrime" ;
		game_URL [1] = "market://details?id=com.TelvoVio.WOD" ;

		for (int i = 0; i < game_button.Length; i++) {
			// For example, i = 0 reads the key "active_game_20", and a stored value of 1 hides
			// that button.
			active_game = PlayerPrefs.GetInt ("active_game_2" + i);
			game_button [i].SetActive (active_game == 1 ? false : true);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void button_game (int id_game)
	{
		money = PlayerPrefs.GetInt ("pl_m");
		money += money_add;
		PlayerPrefs.SetInt ("pl_m", money);
		PlayerPrefs.SetInt ("active_game_2" + id_game, 1);
		// Money and the flag are saved before the link opens.
		Application.OpenURL (game_URL [id_game]);
		game_button [id_game].SetActive (false);
	}
}
