using UnityEngine;

public class CarControl : MonoBehaviour
{
	// True while the car is chasing.
	public bool search_target;
	[HideInInspector]
	public bool controlsEnabled;
	public bool isMainTarget;
	public GameObject player;

	public float SteerAngle = 20;
	[HideInInspector]
	public float Speed;
	public float maxSpeed = 30;
	[HideInInspector]
	public float motorInput;
	// 0 and 1 front, 2 and 3 rear.
	public WheelCollider[] Wheel_coll;

	// Update is called once per frame
	void Update ()
	{
		Speed = gameObject.rigidbody.velocity.magnitude;
	}

	// The player on foot who comes to the car can take it with the USE button.
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player" && !UI_element.status_player) {
			select_control scr_select_control = Camera.main.GetComponent<select_control> ();
			scr_select_control.control_object = gameObject;
			scr_select_control.button_use.SetActive (true);
		}
	}
}
