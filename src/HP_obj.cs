using UnityEngine;

public class HP_obj : MonoBehaviour
{
	public int HP = 100;

	// Sent with SendMessage ("ApplyDamage", damage).
	void ApplyDamage (int damage)
	{
		HP -= damage;
	}
}
