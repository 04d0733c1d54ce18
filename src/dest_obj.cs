using UnityEngine;

public class dest_obj : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// The object this is attached to is removed 5 seconds after it starts.
		Destroy (gameObject, 5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
