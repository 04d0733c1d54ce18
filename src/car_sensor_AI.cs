/*
 * Drives a car toward a tracked target using raycast sensors. Each frame Update takes its target
 * from CarControl.player if it has none, and counts down a two-second reverse phase. While
 * CarControl.search_target is set, it calls Sensors, then Move, then GetSteer. Sensors writes
 * brake torque, steering and the inSector and reverse flags. Move sets throttle, and GetSteer aims
 * at the target only when no obstacle was seen or the car is reversing, so obstacle steering wins
 * otherwise.
 */
using UnityEngine;

public class car_sensor_AI : MonoBehaviour
{

	private CarControl CarControl_scr;
	public Transform target_tracking;

	public float avoidSpeed = 10; // max speed to change the car's current steer angle
	public float decellarationSpeed = 10; // max speed to change the car's current brakeTorque value
	public float sensorLength = 15f; // length of sensor that is in the center shooting forward
	public float frontSensorStartPoint = 2f;
	public float frontSensorSideDist = 1f;
	public float frontSensorsAngle = 5f;
	public float sidewaySensorLength = 2f; // length if sensors that are on left and right sides
	/// <summary>
	/// Seconds left in the current reverse phase; it is reset to 2 each time a phase ends.
	/// </summary>
	private float timer_reverse =2;

	private
	bool reverse;
	private bool inSector;

	void Awake ()
	{
		CarControl_scr = GetComponent<CarControl> ();
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (target_tracking!=null) {

		if (reverse) {
			timer_reverse -= Time.deltaTime;
			// After two seconds of reversing the car drives forward again, even if the obstacle is
			// still there.
			if (timer_reverse<=0){
				reverse = false;     
				timer_reverse =2;
			}
		}

		if (CarControl_scr.search_target) {

			Sensors ();
			Move ();

			// Non-short-circuit OR: target steering replaces the AvoidSteer result only when
			// nothing was detected or the car is backing away.
			if (!inSector | reverse) {
				GetSteer ();
			}
		}
		} else {
		if (CarControl_scr.player!=null){
				target_tracking = CarControl_scr.player.transform;
			}
		}

	}

	// change the car's steer angle based on if the car is reversing or not
	private
	void GetSteer ()
	{
		// The target is flattened to the car's height, so only the horizontal bearing counts.
		Vector3 relativeVector = transform.InverseTransformPoint (new Vector3 (target_tracking.position.x, transform.position.y, target_tracking.position.z));
		
		
		// x / magnitude is the sine of the bearing to the target: for a target directly to the
		// right it is 1, giving SteerAngle, and for one straight ahead it is 0.
		float newSteerAngle = CarControl_scr.SteerAngle * (relativeVector.x / relativeVector.magnitude);

		if (!reverse) {
			CarControl_scr.Wheel_coll [0].steerAngle = newSteerAngle*3;  
			CarControl_scr.Wheel_coll [1].steerAngle = newSteerAngle*3;
		} else if (reverse) {
			// When reversing, the steering is mirrored so the rear of the car swings toward the
			// target.
			CarControl_scr.Wheel_coll [0].steerAngle = -newSteerAngle*3;  
			CarControl_scr.Wheel_coll [1].steerAngle = -newSteerAngle*3;
		}
	}
	
	// increment the power or decrement it to reverse the car
	private
	void Move ()
	{
		// Throttle is 1.5 below maxSpeed and -1 above it or while reversing; this runs after
		// Sensors, so it replaces the -1 that the centre sensor may set.
		if (CarControl_scr.Speed <= CarControl_scr.maxSpeed && !reverse) {
			CarControl_scr.motorInput = 1.5f;  
		} else {
			CarControl_scr.motorInput = -1f;
		}
	}

	private
	void Sensors ()
	{
		// Sum of sensor votes: negative values steer one way and positive values the other, and
		// AvoidSteer scales the sum by avoidSpeed.
		float avoidSensitivity = 0f;
		
		Vector3 sensorStartPos;
		RaycastHit hit;

		Vector3 leftFrontSensorDirection = Quaternion.AngleAxis (frontSensorsAngle, transform.up) * transform.forward;
		Vector3 rightFrontSensorDirection = Quaternion.AngleAxis (-frontSensorsAngle, transform.up) * transform.forward;

		// Cleared every call, so it reports only obstacles seen in this frame; objects tagged
		// TrafficCar never count.
		inSector = false;

		sensorStartPos = transform.position;
		// Rays start frontSensorStartPoint ahead of the car's pivot and 0.3 units up.
		sensorStartPos += transform.forward * frontSensorStartPoint;
		sensorStartPos += transform.up * 0.3f;

		//front sensors
		if (Physics.Raycast (sensorStartPos, transform.forward, out hit, sensorLength)) {
			if (hit.transform.tag != "TrafficCar") {
				// A centre hit brakes the rear wheels (indexes 2 and 3) with decellarationSpeed
				// torque and releases them when the centre ray is clear.
				CarControl_scr.Wheel_coll [2].brakeTorque = decellarationSpeed;  
				CarControl_scr.Wheel_coll [3].brakeTorque = decellarationSpeed;
				CarControl_scr.motorInput = -1;
				Debug.DrawLine (sensorStartPos, hit.point, Color.red);
			}
		} else {
			CarControl_scr.Wheel_coll [2].brakeTorque = 0;  
			CarControl_scr.Wheel_coll [3].brakeTorque = 0;
		}
		
		// The right-offset sensor tries a straight ray first and casts the angled ray only if that
		// one misses, so at most one of them votes.
		sensorStartPos += transform.right * frontSensorSideDist;
		if (Physics.Raycast (sensorStartPos, transform.forward, out hit, sensorLength)) {
			if (hit.transform.tag != "TrafficCar") {
				avoidSensitivity -= 1.25f;
				inSector = true;
				
				Debug.DrawLine (sensorStartPos, hit.point, Color.white);
			}
		} else if (Physics.Raycast (sensorStartPos, leftFrontSensorDirection, out hit, sensorLength)) {
			if (hit.transform.tag != "TrafficCar") {
				avoidSensitivity -= 0.75f;
				inSector = true;
				Debug.DrawLine (sensorStartPos, hit.point,  Color.white);
			}
		}

		// The start point is rebuilt rather than shifted back, and it ends at the left offset,
		// which the fallback ray below reuses.
		sensorStartPos = transform.position;
		sensorStartPos += transform.forward * frontSensorStartPoint;
		sensorStartPos -= transform.right * frontSensorSideDist;
		sensorStartPos += transform.up * 0.3f;
		if (Physics.Raycast (sensorStartPos, transform.forward, out hit, sensorLength)) {
			if (hit.transform.tag != "TrafficCar") {
				avoidSensitivity += 1.25f;
				inSector = true;
				Debug.DrawLine (sensorStartPos, hit.point,  Color.white);
			}
		} else if (Physics.Raycast (sensorStartPos, rightFrontSensorDirection, out hit, sensorLength)) {
			if (hit.transform.tag != "TrafficCar") {
				avoidSensitivity += 0.75f;
				inSector = true;
				Debug.DrawLine (sensorStartPos, hit.point,  Color.white);
			}
		}

		//sideways 
		if (Physics.Raycast (transform.position, transform.right, out hit, sidewaySensorLength)) {
			if (hit.transform.tag != "TrafficCar") {
				avoidSensitivity -= 0.75f;
				inSector = true;
				Debug.DrawLine (transform.position, hit.point,  Color.white);
			}
		}
		if (Physics.Raycast (transform.position, -transform.right, out hit, sidewaySensorLength)) {
			if (hit.transform.tag != "TrafficCar") {
				avoidSensitivity += 0.75f;
				inSector = true;
				Debug.DrawLine (transform.position, hit.point,  Color.white);
			}
		}

		//if no avoidance was chosen, steer away based on the obstacle's normal
		if (avoidSensitivity == 0) {
			if (Physics.Raycast (sensorStartPos, transform.forward, out hit, sensorLength)) {
				if (hit.transform.tag != "TrafficCar") {
					if (hit.normal.x < 0) {
						avoidSensitivity = 1.25f;
						inSector = true;
					} else {
						avoidSensitivity = -1.25f;
						inSector = true;
					}
					
					Debug.DrawLine (sensorStartPos, hit.point,  Color.white);
				}
			}
		}

		//sensor for reversing
		if (hit.distance < 2 && CarControl_scr.Speed < 2.0f && inSector) {
			reverse = true;
		}
		AvoidSteer (avoidSensitivity);
	}
	
	// change the car's steer angle based on the sensors
	private
	void AvoidSteer (float senstivity)
	{
		// For example, with avoidSpeed 10 and a sum of -1.25 the front wheels steer to -12.5
		// degrees.
		float newSteerAngle = avoidSpeed * senstivity;

		CarControl_scr.Wheel_coll [0].steerAngle = newSteerAngle;  
		CarControl_scr.Wheel_coll [1].steerAngle = newSteerAngle;
	}
}
