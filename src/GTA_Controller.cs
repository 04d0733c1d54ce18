using UnityEngine;
using System.Collections;

public class GTA_Controller : MonoBehaviour
{
	public Renderer body_renderer;
	public Transform weapon_bon;
	[HideInInspector]
	public bool Drop;

	/// <summary>
	/// The drop after leaving a fast car: a second later the player is solid again.
	/// </summary>
	public IEnumerator Drop_start ()
	{
		yield return new WaitForSeconds (1f);
		GetComponent<CapsuleCollider> ().isTrigger = false;
		gameObject.rigidbody.isKinematic = false;
		Drop = false;
	}
}
