using UnityEngine;

/// <summary>
/// The minimap's settings; the engine draws it.
/// </summary>
public class Radar : MonoBehaviour
{
	public float renderSize;
	public float radarDistance;
	public GameObject mainTarget;
}
