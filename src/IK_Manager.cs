using UnityEngine;
using UnityEngine.UI;

public class IK_Manager : MonoBehaviour
{
	// True while the player carries a box.
	public static bool current_is_stealing;

	public Image Button_Pick;
	public Sprite Sprite_Down;
	// The hand that carries a box.
	public Transform steal;
	[HideInInspector]
	public Transform IK_Goal_Stealing_LH;
	[HideInInspector]
	public Transform IK_Goal_Stealing_RH;
	[HideInInspector]
	public bool mission;
	[HideInInspector]
	public RaycastHit _hit;

	// Update is called once per frame
	void Update ()
	{
		// In steal mode, keeps what is right in front of the player.
		if (mission) {
			Physics.Raycast (new Vector3 (transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.forward, out _hit, 2f);
		}
	}

	public void ActiveSteal (bool active)
	{
		mission = active;
		Button_Pick.gameObject.SetActive (active);
	}
}
