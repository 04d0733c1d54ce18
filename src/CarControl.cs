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
}
