/*
 * Writes mission messages to one Text, adds to the money saved under the key "pl_m", and shows or
 * hides the radar icons and the infinite-missions panel. Message ids index
 * Localization.Text_Messages.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mission_Controller : MonoBehaviour
{
	public select_control scr_select_control;
	[HideInInspector]
	public bool isBriefing;

	public Image Button_Fire;
	public Image Button_Next_Gun;
	public Text text_Message;
	public GameObject Radar_Icons;
	public GameObject Panel_Infinity_Missions;

	// Shows message id, with value where it is not 0.
	public void add_Message (int id, int kind, int value)
	{
		// The id indexes Text_Messages, so only 0 to 4 are valid. For example, add_Message (1, 0,
		// 3) shows "Level 3", and a value of 0 shows the bare text.
		text_Message.text = Localization.Text_Messages [id] + (value != 0 ? " " + value : "");
	}

	public void Message_AddTime (int seconds, int money)
	{
		text_Message.text = Localization.Text_Add_Time + " +" + seconds + " s, +" + money + " $";
	}

	public void EndMission (bool failed)
	{
		// The ids map as 2 for "Mission failed" and 3 for "Mission complete".
		add_Message (failed ? 2 : 3, 2, 0);
	}

	public void SaveLoadMoney (int money)
	{
		// A key that was never set reads as 0, so the first reward starts from nothing.
		PlayerPrefs.SetInt ("pl_m", PlayerPrefs.GetInt ("pl_m") + money);
	}

	public void Radar_Icon (bool show)
	{
		Radar_Icons.SetActive (show);
	}

	public void Info_Ifinity_Missions (bool show)
	{
		Panel_Infinity_Missions.SetActive (show);
	}
}
