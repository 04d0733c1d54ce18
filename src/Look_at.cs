using UnityEngine;

/// <summary>
/// A mission pointer that stands Height_offset above its target.
/// </summary>
public class Look_at : MonoBehaviour
{
	public GameObject Pos_target;
	public float Height_offset;

	// Update is called once per frame
	void Update ()
	{
		transform.position = Pos_target.transform.position + Vector3.up * Height_offset;
	}
}
