/*
 * Runs a police car's siren and light bar from its CarControl's search_target flag. While it is
 * set, the siren keeps playing, and every 0.3 seconds the white and red groups swap. When it
 * clears, the siren stops, all lights are switched off and the timer is reset.
 */
using UnityEngine;

public class flashers : MonoBehaviour
{
	public CarControl CarControl_scr;
	public GameObject[] flashers_White;
	public GameObject[] flashers_red;
	private AudioSource sound_Siren;
	
	private float timer_select;
	private bool select;

	// Use this for initialization
	void Start ()
	{
		timer_select = 0.3f;
		select = false;
		sound_Siren = GetComponent<AudioSource> ();

	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (CarControl_scr.search_target) {

			if (!sound_Siren.isPlaying) {
				sound_Siren.Play ();       
			}

			if (!select) {
				timer_select -= Time.deltaTime;
				if (timer_select <= 0) {
					// Both loops index the two arrays with the same i, so flashers_White and
					// flashers_red need the same length.
					for (int i = 0; i < flashers_White.Length; i++) {
						flashers_White [i].SetActive (true);
						flashers_red [i].SetActive (false);
					}
					select = true;
					timer_select = 0.3f;
				}
			} else {
				timer_select -= Time.deltaTime;
				if (timer_select <= 0) {
					for (int i = 0; i < flashers_red.Length; i++) {
						flashers_red [i].SetActive (true);
						flashers_White [i].SetActive (false);
					}
					select = false;
					timer_select = 0.3f;
				}
				
			}
		} else {
			if (sound_Siren.isPlaying) {
				sound_Siren.Stop ();       
			}

			// The timer is reset to exactly 0.3 after the lights go off, so this pass runs only
			// once after a chase ends, not every frame.
			if (timer_select != 0.3f) {
				for (int i = 0; i < flashers_White.Length; i++) {
					flashers_White [i].SetActive (false);
					flashers_red [i].SetActive (false);
				}
				timer_select = 0.3f;
			}
		}
	}
}
