/*
 * Inspector-editable bundle of shooting references, fire-rate values and loot prefabs;
 * cur_rate_fire is hidden from the inspector.
 */
using UnityEngine;
using System;

[Serializable]
public class AdvanceShootSettings
{
	public Transform start_point_ray;
	public GameObject decalPrefab;
	public LineRenderer lineRenderer;
	public ParticleEmitter emittOnAttack;
	public AudioSource source;
	public float speed_rate_fire;
	[HideInInspector]
	public float cur_rate_fire;

	public GameObject[] weapons;
	public GameObject loot_ammo;
	public GameObject loot_money;
}
