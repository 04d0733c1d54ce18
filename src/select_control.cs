/*
 * Moves the player into and out of a car. button_USE switches between GetIn and GetOut with
 * state_USE (0 on foot, 1 driving) and is ignored while the car is chasing or a theft is in
 * progress. GetIn parents the player to control_object, hides it and gives control, the camera and
 * the radar centre to the car. GetOut reverses this and clears control_object. Update ejects the
 * player from a destroyed car and widens the radar with the car's speed.
 */
using UnityEngine;

public class select_control : MonoBehaviour
{

	public GameObject resp;
	public GameObject copResp;

	/// <summary>
	/// 0 means the next button_USE enters control_object; 1 means it exits.
	/// </summary>
	public int state_USE;
	[HideInInspector]
	public GTA_Controller GTA_Controller_scr;
	GTA_CameraOrbit GTA_CameraOrbit_scr;
	UI_element UI_element_scr;

	public GameObject button_control_player;
	public GameObject button_control_Vehicle;
	public GameObject control_object;
	public GameObject player;
	public GameObject button_use;
	public Radar radar;
	CarControl car;
	Missions missions;
	public AudioSource start_engine;


	// Use this for initialization
	void Start ()
	{
		missions = GetComponent<Localization> ()._Missions;
		GTA_CameraOrbit_scr = GetComponent<GTA_CameraOrbit> ();
		UI_element_scr = GetComponent<UI_element> ();
		GTA_Controller_scr = player.GetComponent<GTA_Controller> ();

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (control_object != null) {
			// When the car's HP is gone while the player is in it, the player is ejected and then
			// sent 100 damage.
			if (control_object.GetComponent<HP_obj> ().HP <= 0 && UI_element.status_player) {
				GetOut ();
				player.SendMessage ("ApplyDamage", 100);
			}

			if (control_object) {
				car = control_object.GetComponent<CarControl> ();
			}
			// The speed fraction sets both radar values: at half of maxSpeed renderSize is 80 and
			// radarDistance is 60.
			radar.renderSize = Mathf.Lerp (60, 100, car.Speed / car.maxSpeed);
			radar.radarDistance = Mathf.Lerp (45, 75, car.Speed / car.maxSpeed);
		}
	}

	public void button_USE ()
	{
		if (!control_object.GetComponent<CarControl> ().search_target && !IK_Manager.current_is_stealing) {
			if (state_USE == 0) {
				GetIn ();
				state_USE = 1;
				button_use.SetActive (true);
				// Entering the main mission car while MissionTime is 1 removes its guide arrow;
				// leaving it creates a new arrow.
				if (PlayerPrefs.GetInt ("MissionTime") == 1 && control_object.GetComponent<CarControl> ().isMainTarget && missions.carArrow != null) {
					Destroy (missions.carArrow);
				}
			} else { 
				if (PlayerPrefs.GetInt ("MissionTime") == 1 && control_object.GetComponent<CarControl> ().isMainTarget) {
					GetComponent<Localization> ()._Missions.CreateArrow (control_object);
				}
				button_use.SetActive (false);
				GetOut ();
				state_USE = 0;
			}
			UI_element_scr.anim_image_warp.Play ("Locate_Disable");
		}
	}

	void GetIn ()
	{                                                                                                                                                                                  
		// Non-short-circuit OR: these two car names use camera size 1 and every other car uses 0.
		if (control_object.name == "Car_medic" | control_object.name == "Car_pizza") {
			GTA_CameraOrbit_scr.id_car_size = 1;
		} else {
			GTA_CameraOrbit_scr.id_car_size = 0;
		}

		start_engine.Play ();
		UI_element.status_player = true;
		UI_element_scr.button_select_weapon.gameObject.SetActive (false);

		GTA_CameraOrbit_scr.target = control_object.transform;
		// Parenting makes the hidden player ride with the car, so leaving it later starts from the
		// car's position.
		player.transform.parent = control_object.transform;
		off_player ();
		button_control_player.SetActive (false);
		button_control_Vehicle.SetActive (true);
		player.transform.position = control_object.transform.position;

		GetComponent<GTA_CameraOrbit> ().smoothFollow_Vehicle = true;
		control_object.GetComponent<CarControl> ().controlsEnabled = true;
		radar.mainTarget = control_object;
	}

	void GetOut ()
	{
		UI_element.status_player = false;
		UI_element_scr.button_select_weapon.gameObject.SetActive (true);

		GTA_CameraOrbit_scr.target = player.transform;
		// localPosition is set while the player is still parented, so (-1, 0.5, 0) is in the car's
		// local space; unparenting afterwards keeps that world position beside the car.
		player.transform.localPosition = new Vector3 (-1, 0.5f, 0);
		player.transform.parent = null;
		on_player ();
		button_control_player.SetActive (true);
		button_control_Vehicle.SetActive (false);
		GetComponent<GTA_CameraOrbit> ().smoothFollow_Vehicle = false;
		control_object.GetComponent<CarControl> ().controlsEnabled = false;
		// Above speed 20 the player is thrown out: Drop_start runs and the player goes back to
		// trigger and kinematic, which overrides what on_player just set.
		if (control_object.GetComponent<CarControl> ().Speed > 20f) {
			StartCoroutine (GTA_Controller_scr.Drop_start ());
			player.GetComponent<CapsuleCollider> ().isTrigger = true;
			player.rigidbody.isKinematic = true;
			GTA_Controller_scr.Drop = true;
		}
		// control_object is null after GetOut, so Update and button_USE need a new car assigned
		// before they use it again.
		control_object = null;
		radar.mainTarget = player;
	}

	/// <summary>
	/// off_player and on_player mirror each other: they hide or show the body and weapon, switch
	/// the collider between trigger and solid, turn the controller off or on and switch the
	/// rigidbody between kinematic and physics-driven.
	/// </summary>
	void off_player ()
	{
		player.GetComponent<GTA_Controller> ().body_renderer.gameObject.SetActive (false);
		player.GetComponent<GTA_Controller> ().weapon_bon.gameObject.SetActive (false);
		player.GetComponent<CapsuleCollider> ().isTrigger = true;
		player.GetComponent<GTA_Controller> ().enabled = false;
		player.rigidbody.isKinematic = true;
	}

	void on_player ()
	{
		player.GetComponent<GTA_Controller> ().body_renderer.gameObject.SetActive (true);
		player.GetComponent<GTA_Controller> ().weapon_bon.gameObject.SetActive (true);
		player.GetComponent<CapsuleCollider> ().isTrigger = false;
		player.GetComponent<GTA_Controller> ().enabled = true;		
		player.rigidbody.isKinematic = false;
	}

}
