/*
 * Shows or hides the mission timer panel.
 */
using UnityEngine;

public class UI_Time_Manager : MonoBehaviour
{
	public GameObject TimerPanel;

	public void Active_TimerPanel (bool show)
	{
		TimerPanel.SetActive (show);
	}
}
