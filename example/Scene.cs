// The host's part: builds the game's scene as the saved Unity scene holds it (objects, components, the fields
// set in the Inspector), registers the prefabs that the scripts load, and sends the trigger contacts that the
// engine's physics would.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds handles to the objects and scripts that Program reads or drives after building. Building
/// one wipes the engine's static state first, so only the latest Scene is live.
/// </summary>
public class Scene
{
	public GameObject camera, player, car, police, loot, exit;
	public select_control select;
	public ads_game ads;
	public menu_weapon_buy shop;
	public Mission_Controller controller;
	public Mission_Pizza_infin pizza;
	public RadarTarget startPoint, finishPoint;
	public GameObject[] points = new GameObject[3];
	public GameObject[] white = new GameObject[2], red = new GameObject[2];

	public Scene ()
	{
		// Must come before any GameObject is made, since each GameObject adds itself to
		// Engine.scene when built and Reset would drop it. The static flags of UI_element and
		// IK_Manager outlive a Scene, so they are reset by hand, and clearing PlayerPrefs zeroes
		// earlier money.
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		UI_element.status_player = false;
		IK_Manager.current_is_stealing = false;
		// Prefabs are built like scene objects and then taken out of Engine.scene, so no frame
		// runs their scripts and FindWithTag never returns them.
		RegisterPrefabs ();

		player = new GameObject ("Player");
		// CarControl.OnTriggerEnter tests for this tag before offering the car.
		player.tag = "Player";
		GTA_Controller gta = player.AddComponent<GTA_Controller> ();
		gta.body_renderer = Child (player, "Body", Vector3.zero).AddComponent<Renderer> ();
		gta.weapon_bon = Child (player, "Weapon", Vector3.zero).transform;
		IK_Manager ik = player.AddComponent<IK_Manager> ();
		ik.Button_Pick = Ui<Image> ("Button_Pick");
		ik.Sprite_Down = new Sprite ();
		ik.steal = Child (player, "Hand", new Vector3 (0, 1, 0.5f)).transform;
		player.AddComponent<HP_obj> ();
		player.AddComponent<CapsuleCollider> ();
		player.AddComponent<Rigidbody> ();

		camera = new GameObject ("Main Camera");
		// Camera.main finds the camera by this tag, and CarControl reaches select_control through
		// Camera.main, so select_control must sit on this same object.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		select = camera.AddComponent<select_control> ();
		select.player = player;
		// Built before any scene RadarTarget, so that each RadarTarget's OnEnable, which looks up
		// the Radar with FindObjectOfType, finds it.
		select.radar = new GameObject ("Radar").AddComponent<Radar> ();
		select.button_control_player = new GameObject ("Panel_Control_Player");
		select.button_control_Vehicle = new GameObject ("Panel_Control_Vehicle");
		select.button_use = new GameObject ("Button_Use");
		select.button_use.SetActive (false);
		select.start_engine = new GameObject ("Sound_Start_Engine").AddComponent<AudioSource> ();
		UI_element ui = camera.AddComponent<UI_element> ();
		ui.anim_image_warp = new GameObject ("Image_Warp").AddComponent<Animation> ();
		ui.button_select_weapon = Ui<Image> ("Button_Select_Weapon");
		camera.AddComponent<Localization> ()._Missions = camera.AddComponent<Missions> ();
		controller = camera.AddComponent<Mission_Controller> ();
		controller.scr_select_control = select;
		controller.Button_Fire = Ui<Image> ("Button_Fire");
		controller.Button_Fire.gameObject.SetActive (false);
		controller.Button_Next_Gun = Ui<Image> ("Button_Next_Gun");
		controller.text_Message = Ui<Text> ("Text_Message");
		controller.Radar_Icons = new GameObject ("Radar_Icons");
		controller.Panel_Infinity_Missions = new GameObject ("Panel_Infinity_Missions");
		camera.AddComponent<UI_Time_Manager> ().TimerPanel = new GameObject ("Panel_Timer");
		camera.AddComponent<GTA_CameraOrbit> ().target = player.transform;
		pizza = camera.AddComponent<Mission_Pizza_infin> ();
		pizza.text_Time = Ui<Text> ("Text_Time");
		pizza.text_LVL = Ui<Text> ("Text_LVL");
		pizza.text_Count = Ui<Text> ("Text_Count");

		startPoint = Trigger ("Start_Point", new Vector3 (0, 0, -5)).AddComponent<RadarTarget> ();
		pizza.RadarTarget_startPoint = startPoint;
		finishPoint = Trigger ("Finish_Point", new Vector3 (10, 0, 0)).AddComponent<RadarTarget> ();
		// Mission_AddTimer tells the finish point apart from delivery points only by comparing its
		// own object with RadarTarget_finishPoint's.
		finishPoint.gameObject.AddComponent<Mission_AddTimer> ().scr_Mission_Controller = controller;
		pizza.RadarTarget_finishPoint = finishPoint;
		for (int i = 0; i < points.Length; i++) {
			// For i = 0, 1 and 2 the points stand at (30, 0, 30), (0, 0, 30) and (-30, 0, 30).
			points [i] = Trigger ("Delivery_Point_" + i, new Vector3 (30 - 30 * i, 0, 30));
			points [i].tag = "Earth";
			points [i].AddComponent<RadarTarget> ();
			points [i].AddComponent<Mission_AddTimer> ();
		}
		// As the saved scene holds them: Waypoints filled in by Import (Find_all_components in the editor), the
		// controller set in the Inspector, the points inactive until the mission shows them.
		pizza.Import ();
		foreach (GameObject point in points) {
			point.GetComponent<Mission_AddTimer> ().scr_Mission_Controller = controller;
			// Deactivating sends OnDisable to each enabled behaviour, so each point's RadarTarget
			// marks itself off the radar.
			point.SetActive (false);
		}

		car = Car ("Car", new Vector3 (-5, 0, 0));
		police = Car ("Police_Car", new Vector3 (-20, 0, -20));
		police.GetComponent<CarControl> ().player = player;
		police.AddComponent<car_sensor_AI> ();
		police.AddComponent<AudioSource> ();
		flashers lights = police.AddComponent<flashers> ();
		lights.CarControl_scr = police.GetComponent<CarControl> ();
		// Two white and two red flasher children, all inactive at the start.
		for (int i = 0; i < 2; i++) {
			white [i] = Child (police, "Flasher_White", Vector3.zero);
			red [i] = Child (police, "Flasher_Red", Vector3.zero);
			white [i].SetActive (false);
			red [i].SetActive (false);
		}
		lights.flashers_White = white;
		lights.flashers_red = red;

		loot = Trigger ("Loot", new Vector3 (0, 0, 2));
		loot.AddComponent<add_loot> ();
		exit = Trigger ("Exit", new Vector3 (0, 0, 50));
		exit.AddComponent<transition_t0_scene> ();

		ads = new GameObject ("Ads").AddComponent<ads_game> ();
		ads.game_button = new GameObject[] { new GameObject ("Button_Game_0"), new GameObject ("Button_Game_1") };
		ads.money_add = 100;
		shop = new GameObject ("Menu_Weapon_Buy").AddComponent<menu_weapon_buy> ();
		shop.Panel_gun = new GameObject ("Panel_gun");
		shop.Panel_Main_Menu = new GameObject ("Panel_Main_Menu");
		shop.Panel_Buttons = new GameObject ("Panel_Buttons");
		shop.Panel_bank = new GameObject ("Panel_bank");
		shop.StarterKit_Panel = new GameObject ("StarterKit_Panel");
		shop.Money_Panel = new GameObject ("Money_Panel");
		shop.Weapon_Panel = new GameObject ("Weapon_Panel");
		shop.Ammo_Panel = new GameObject ("Ammo_Panel");
		shop.Panel_bank.SetActive (false);
	}

	// Runs frames of the given length for that many seconds.
	public static void Play (float seconds, float frame = 0.1f)
	{
		// The frame count is rounded because float division such as 0.4f / 0.1f need not give
		// exactly 4. Play (0.5f) runs 5 frames, Play (1) runs 10 and Play (1.5f) runs 15.
		for (int i = 0; i < System.Math.Round (seconds / frame); i++) Engine.Frame (frame);
	}

	// What the engine sends when other's collider comes into trigger.
	public static void Touch (GameObject trigger, GameObject other)
	{
		// Sends OnTriggerEnter to every component of trigger that has it, passing the first
		// Collider on other, so other needs one. The player has a CapsuleCollider and the pizza
		// car's body a BoxCollider. No overlap is checked.
		trigger.SendMessage ("OnTriggerEnter", other.collider);
	}

	static void RegisterPrefabs ()
	{
		GameObject pizzaCar = new GameObject ("Pizza_Car_obj");
		// Car_pizza sits 5 units along x inside the prefab and carries the CarControl.
		// Mission_AddTimer checks for this child name.
		GameObject carPizza = Child (pizzaCar, "Car_pizza", new Vector3 (5, 0, 0));
		carPizza.AddComponent<CarControl> ();
		carPizza.AddComponent<HP_obj> ();
		// No Radar exists yet, so this OnEnable finds none. Instantiate sends OnEnable again to
		// each clone, which looks the Radar up then.
		carPizza.AddComponent<RadarTarget> ();
		carPizza.AddComponent<Rigidbody> ();
		GameObject body = Child (carPizza, "Body", new Vector3 (0, 1, 0));
		// Program finds the spawned pizza car through this tag on its body.
		body.tag = "TrafficCar";
		body.AddComponent<BoxCollider> ().size = new Vector3 (2, 2, 4);
		Engine.RegisterPrefab ("Prefabs/Missions/Pizza/Pizza_Car_obj", pizzaCar);

		GameObject boxes = new GameObject ("Pizza_obj");
		for (int i = 0; i < 2; i++) {
			// The two boxes sit at local (0, 0.5, 5) and (2, 0.5, 5). Each is tagged Steal and has
			// IK_GOAL_LH and IK_GOAL_RH children.
			GameObject box = Child (boxes, "Pizza", new Vector3 (2 * i, 0.5f, 5));
			box.tag = "Steal";
			box.AddComponent<BoxCollider> ().size = new Vector3 (0.5f, 0.5f, 0.5f);
			box.AddComponent<Rigidbody> ();
			box.AddComponent<RadarTarget> ();
			Child (box, "IK_GOAL_LH", Vector3.zero);
			Child (box, "IK_GOAL_RH", Vector3.zero);
		}
		Engine.RegisterPrefab ("Prefabs/Missions/Pizza/Pizza_obj", boxes);

		GameObject pointer = new GameObject ("Pointer");
		pointer.AddComponent<Look_at> ();
		// Missions.CreateArrow loads this prefab by path and sets its Look_at.
		Engine.RegisterPrefab ("Prefabs/Missions/Steal/Pointer", pointer);
	}

	/// <summary>
	/// Each car is a trigger box with CarControl, so walking into it reaches
	/// CarControl.OnTriggerEnter. The four wheels fill Wheel_coll in order, with 0 and 1 as the
	/// front wheels.
	/// </summary>
	static GameObject Car (string name, Vector3 position)
	{
		GameObject go = Trigger (name, position);
		CarControl control = go.AddComponent<CarControl> ();
		control.Wheel_coll = new WheelCollider[4];
		for (int i = 0; i < 4; i++)
			control.Wheel_coll [i] = Child (go, "Wheel", Vector3.zero).AddComponent<WheelCollider> ();
		go.AddComponent<HP_obj> ();
		go.AddComponent<Rigidbody> ();
		return go;
	}

	/// <summary>
	/// The box is 4 units per side and centred on position, so it reaches 2 units either way.
	/// </summary>
	static GameObject Trigger (string name, Vector3 position)
	{
		GameObject go = new GameObject (name);
		go.transform.position = position;
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.isTrigger = true;
		box.size = new Vector3 (4, 4, 4);
		return go;
	}

	static GameObject Child (GameObject parent, string name, Vector3 localPosition)
	{
		GameObject go = new GameObject (name);
		// SetParent keeps the world position, so localPosition has to be set after it to place the
		// child relative to its parent.
		go.transform.SetParent (parent.transform);
		go.transform.localPosition = localPosition;
		return go;
	}

	/// <summary>
	/// Each UI element is a lone GameObject holding one component.
	/// </summary>
	static T Ui<T> (string name) where T : Component, new ()
	{
		return new GameObject (name).AddComponent<T> ();
	}
}
