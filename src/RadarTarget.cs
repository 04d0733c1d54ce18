using UnityEngine;

/// <summary>
/// A mark on the scene's radar, shown while this component is enabled.
/// </summary>
public class RadarTarget : MonoBehaviour
{
	[HideInInspector]
	public Radar radar;
	[HideInInspector]
	public bool is_added_To_Radar;

	void OnEnable ()
	{
		radar = FindObjectOfType<Radar> ();
		is_added_To_Radar = true;
	}

	void OnDisable ()
	{
		is_added_To_Radar = false;
	}

	public void RemoveTarget ()
	{
		is_added_To_Radar = false;
		enabled = false;
	}
}
