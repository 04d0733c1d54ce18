using UnityEngine;

public class transition_t0_scene : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider col)
	{
		// Loads "testlevel" when a collider tagged Player enters.
		if (col.tag == "Player") {
			
			Application.LoadLevel ("testlevel");
		}
	}
}
