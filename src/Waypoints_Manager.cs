/*
 * Holds the radar targets of a set of waypoints.
 */
using UnityEngine;

public class Waypoints_Manager : MonoBehaviour
{
	public RadarTarget[] Waypoints_RadarTarget;
}
