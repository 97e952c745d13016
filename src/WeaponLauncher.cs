using UnityEngine;

/// <summary>
/// Fires its Missile prefab at the point under the screen centre, or far ahead when nothing is
/// there, at most once every FireRate seconds and only once InGameGUI permits. A player_bullet_mover
/// bullet is sent to that point; a missile is launched toward it. The launcher that UIController
/// counts rockets for fires only while rockets remain, and each launch is counted there.
/// </summary>
public class WeaponLauncher : WeaponBase {
	public GameObject Missile;
	public float FireRate = 0.1f;
	public float AimDistance = 1000f;
	[HideInInspector]
	public int rockets_remaining;

	private float next_fire_time;
	private InGameGUI gui_script;
	private UIController uiController;

	void Start () {
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
		uiController = FindObjectOfType<UIController>();
	}

	public void Shoot () {
		if (!gui_script.can_fire || !gui_script.enabled || Time.time < next_fire_time) {
			return;
		}
		bool counts_rockets = uiController != null && uiController.weaponLauncher == this;
		if (counts_rockets && rockets_remaining <= 0) {
			return;
		}
		next_fire_time = Time.time + FireRate;
		Vector3 aim = aim_point();
		GameObject shot = Instantiate(Missile, transform.position, Quaternion.LookRotation(aim - transform.position)) as GameObject;
		player_bullet_mover bullet = shot.GetComponent<player_bullet_mover>();
		if (bullet != null) {
			bullet.target = aim;
		}
		if (counts_rockets) {
			uiController.Decrement_Missile();
		}
	}

	private Vector3 aim_point () {
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0f));
		RaycastHit hit;
		if (Physics.Raycast(ray.origin, ray.direction, out hit, AimDistance)) {
			return hit.point;
		}
		return ray.origin + ray.direction * AimDistance;
	}
}
