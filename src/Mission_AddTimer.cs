using UnityEngine;

/// <summary>
/// A delivery point of the pizza mission, or its finish point.
/// </summary>
public class Mission_AddTimer : MonoBehaviour
{
	public Mission_Controller scr_Mission_Controller;

	void OnTriggerEnter (Collider col)
	{
		// The pizza car's colliders, and the player riding in it, sit under Car_pizza.
		if (col.transform.parent == null || col.transform.parent.name != "Car_pizza") {
			return;
		}
		Mission_Pizza_infin mission = scr_Mission_Controller.GetComponent<Mission_Pizza_infin> ();
		if (gameObject == mission.RadarTarget_finishPoint.gameObject) {
			mission.isRetransform_Pizza = true;
		} else if (mission.Steal_Count > 0) {
			mission.Count_Mission++;
			GetComponent<RadarTarget> ().RemoveTarget ();
			gameObject.SetActive (false);
		}
	}
}
