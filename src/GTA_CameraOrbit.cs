using UnityEngine;

/// <summary>
/// The main camera's follow settings; the engine draws the view.
/// </summary>
public class GTA_CameraOrbit : MonoBehaviour
{
	public int id_car_size;
	public Transform target;
	public bool smoothFollow_Vehicle;
}
