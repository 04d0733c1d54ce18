/*
 * A pickup that grants money or ammunition, or unlocks a weapon, when anything enters its trigger,
 * and then destroys itself. Start raises the object, lays it flat and sets the lifetime of
 * non-weapon pickups. OnTriggerEnter picks the reward from cur_loot. Ammunition goes through
 * Add_ammo, which raises the static UI_element counters and, for weapons, sets the owned flags.
 */
using UnityEngine;

public class add_loot : MonoBehaviour
{

	public enum loot_States
	{
		money,
		randomAmmo,
		glock18,
		uzi,
		sg,
		dao,
		ak47,
		m4a1,
		rpg,
	}


	public loot_States cur_loot;

	public bool isWeapon;

	void Start ()
	{
		this.transform.rotation = Quaternion.Euler (90, 0, 0);

		// randomAmmo is raised 0.3 units and every other kind 1.1 units above where it was placed.
		if (cur_loot == loot_States.randomAmmo) {
			this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y + 0.3f, this.transform.position.z);
		} else {
			this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y + 1.1f, this.transform.position.z);
		}
		// Non-weapon pickups disappear after 15 seconds if nobody takes them, while weapon pickups
		// stay until collected.
		if (!isWeapon){
		Destroy (this.gameObject, 15f);
		}
	}

	//Destroy object and add ammo
	void OnTriggerEnter (Collider col)
	{
		// Money and randomAmmo are excluded here, so randomAmmo gets ammunition only once it has
		// been turned into a concrete gun below.
		if (cur_loot != loot_States.money && cur_loot != loot_States.randomAmmo) {
			Add_ammo ();
		}


		// The collider is not checked by tag, so any object entering the trigger collects the
		// reward.
		if (cur_loot == loot_States.money) {
			// The integer Random.Range excludes its maximum, so 10 to 29 is added to the stored
			// pl_m value.
			PlayerPrefs.SetInt ("pl_m", PlayerPrefs.GetInt ("pl_m") + Random.Range (10, 30));
		}

		if (cur_loot == loot_States.randomAmmo) {
			// random_gun is 0 to 6, and each value maps to one of the seven gun states, so after
			// the chain cur_loot is always a gun; for example, 4 selects ak47.
			int random_gun = Random.Range (0, 7);
			cur_loot = (random_gun == 0) ? loot_States.glock18 : cur_loot;
			cur_loot = (random_gun == 1) ? loot_States.uzi : cur_loot;
			cur_loot = (random_gun == 2) ? loot_States.sg : cur_loot;
			cur_loot = (random_gun == 3) ? loot_States.dao : cur_loot;
			cur_loot = (random_gun == 4) ? loot_States.ak47 : cur_loot;
			cur_loot = (random_gun == 5) ? loot_States.m4a1 : cur_loot;
			cur_loot = (random_gun == 6) ? loot_States.rpg : cur_loot;
			Add_ammo ();
		}

		// Raised before the object is destroyed, so the UI can react to the pickup.
		UI_element.enable_add_loot = true;
		Destroy (this.gameObject);
	}

	//add_ammo
	void Add_ammo ()
	{
		// Ammo counts are added to the current count. A weapon pickup also marks gun N as owned in
		// both PlayerPrefs and buy_gun[N].
		switch (cur_loot) {

		case loot_States.glock18:
			if (isWeapon) { 
				PlayerPrefs.SetInt ("buy_gun_1", 1); 
				UI_element.ammunition_HANDGUN += 24; 
				Camera.main.GetComponent<UI_element> ().buy_gun [1] = 1;  
			} else {
				// Random.Range(5, 20) adds 5 to 19 rounds, since the integer maximum is excluded.
				UI_element.ammunition_HANDGUN += Random.Range (5, 20);
			}
			break;

		case loot_States.uzi:
			if (isWeapon) { 
				PlayerPrefs.SetInt ("buy_gun_2", 1); 
				UI_element.ammunition_SUBMACHINEGUN += 60;
				Camera.main.GetComponent<UI_element> ().buy_gun [2] = 1;  
			} else {
				UI_element.ammunition_SUBMACHINEGUN += Random.Range (5, 20);
			}
			break;

		case loot_States.sg:
			if (isWeapon) { 
				PlayerPrefs.SetInt ("buy_gun_3", 1); 
				UI_element.ammunition_SHOTGUN += 16;
				Camera.main.GetComponent<UI_element> ().buy_gun [3] = 1;  
			} else {
				UI_element.ammunition_SHOTGUN += Random.Range (5, 10);
			}
			break;

		case loot_States.dao:
			if (isWeapon) { 
				PlayerPrefs.SetInt ("buy_gun_4", 1); 
				UI_element.ammunition_DAO_12 += 12;
				Camera.main.GetComponent<UI_element> ().buy_gun [4] = 1;  
			} else {
				UI_element.ammunition_DAO_12 += Random.Range (5, 10);
			}
			break;

		case loot_States.ak47:
			if (isWeapon) { 
				PlayerPrefs.SetInt ("buy_gun_5", 1); 
				UI_element.ammunition_RIFLE += 60;
				Camera.main.GetComponent<UI_element> ().buy_gun [5] = 1;  
			} else {
				UI_element.ammunition_RIFLE += Random.Range (5, 20);
			}
			break;

		case loot_States.m4a1:
			if (isWeapon) { 
				PlayerPrefs.SetInt ("buy_gun_6", 1); 
				UI_element.ammunition_M16 += 60;
				Camera.main.GetComponent<UI_element> ().buy_gun [6] = 1;  
			} else {
				UI_element.ammunition_M16 += Random.Range (5, 20);
			}
			break;

		case loot_States.rpg:
			if (isWeapon) { 
				PlayerPrefs.SetInt ("buy_gun_7", 1); 
				UI_element.ammunition_HEAVY += 5;
				Camera.main.GetComponent<UI_element> ().buy_gun [7] = 1;  
			} else {
				// Random.Range(1, 3) adds only 1 or 2 rockets.
				UI_element.ammunition_HEAVY += Random.Range (1, 3);
			}
			break;
		}
	}
}
