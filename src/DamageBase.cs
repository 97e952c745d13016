/*
 * Holds a hit's damage, target tags, effect and owner.
 */
using UnityEngine;

public class DamageBase : MonoBehaviour {

	public int Damage=20;
	public string [] TargetTag = new string[]{"Enemy"};
	public GameObject Effect;
	
	[HideInInspector]
	public GameObject Owner;

}
