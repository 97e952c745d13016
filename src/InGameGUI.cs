using UnityEngine;
using System.Collections;

/// <summary>
/// The in-game HUD state, on the object tagged ingamegui beside GameManager. Mode is -1 before play
/// and 0 in play. The weapons fire only once permit_to_fire has run, and not while the HUD is
/// disabled.
/// </summary>
public class InGameGUI : MonoBehaviour {
	public bool should_show_crosshair;
	public bool red_cross_hair;
	public int Mode = -1;
	public float fire_permit_delay = 0.3f;
	[HideInInspector]
	public bool can_fire;

	/// <summary>
	/// The wait keeps the tap that starts the game from firing.
	/// </summary>
	public IEnumerator permit_to_fire() {
		yield return new WaitForSeconds(fire_permit_delay);
		can_fire = true;
	}
}
