using UnityEngine;

public class menu_weapon_buy : MonoBehaviour
{
	public GameObject Panel_gun;
	public GameObject Panel_Main_Menu;
	public GameObject Panel_Buttons;
	public GameObject Panel_bank;
	public GameObject StarterKit_Panel;
	public GameObject Money_Panel;
	public GameObject Weapon_Panel;
	public GameObject Ammo_Panel;
	/// <summary>
	/// Reset before each check; once set to 1, the loop stops rechecking.
	/// </summary>
	int id_operation;	//0 - all guns bought   1 - some gun missing 

	int _id_button;
	bool active_button;

	// Use this for initialization
	void Start ()
	{
		active_button = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Button presses are handled on the next frame. An id of 0 means nothing is pending, so
		// weapon button ids must be nonzero.
		if (_id_button != 0 && !active_button) {
		
			//if player lacks any gun offer the starter kit
			id_operation = 0;
			for (int i = 0; i < 7; i++) {
				if (id_operation == 0) {
					id_operation = PlayerPrefs.GetInt ("buy_gun_" + i) == 1 ? 0 : 1;  
				}
			}

			// Routing: the starter kit if any gun is unowned, the ammo panel if the pressed gun is
			// owned, otherwise the weapon panel.
			if (id_operation == 1) {
				Panel_bank.SetActive (true);
				StarterKit_Panel.SetActive (true);
				Money_Panel.SetActive (false);
				Weapon_Panel.SetActive (false);
				Ammo_Panel.SetActive (false);
				Panel_gun.SetActive (false);
				Panel_Main_Menu.SetActive (false);
				Panel_Buttons.SetActive (false);
			} else if (PlayerPrefs.GetInt ("buy_gun_" + _id_button) == 1) {
				Panel_bank.SetActive (true);
				StarterKit_Panel.SetActive (false);
				Money_Panel.SetActive (false);
				Weapon_Panel.SetActive (false);
				Ammo_Panel.SetActive (true);
				Panel_gun.SetActive (false);
				Panel_Main_Menu.SetActive (false);
				Panel_Buttons.SetActive (false);
			} else {
				Panel_bank.SetActive (true);
				StarterKit_Panel.SetActive (false);
				Money_Panel.SetActive (false);
				Weapon_Panel.SetActive (true);
				Ammo_Panel.SetActive (false);
				Panel_gun.SetActive (false);
				Panel_Main_Menu.SetActive (false);
				Panel_Buttons.SetActive (false);
			}
		
			active_button = true;
			_id_button = 0;
		}

	}

	/// <summary>
	/// Called by a weapon button. Store panels open on the next Update.
	/// </summary>
	public void id_weapon_button (int id_button)
	{
		active_button = false;
		_id_button = id_button;
	}
}
