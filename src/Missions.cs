/*
 * Spawns the mission pointer from the Pointer prefab at the car's place and makes its Look_at keep
 * it 4 units above that car.
 */
using UnityEngine;

public class Missions : MonoBehaviour
{
	[HideInInspector]
	public GameObject carArrow;

	// Puts the mission pointer over the car.
	public void CreateArrow (GameObject car)
	{
		carArrow = Instantiate (Resources.Load ("Prefabs/Missions/Steal/Pointer"), car.transform.position, car.transform.rotation) as GameObject;
		carArrow.GetComponent<Look_at> ().Pos_target = car;
		carArrow.GetComponent<Look_at> ().Height_offset = 4;
	}
}
