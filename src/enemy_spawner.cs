using UnityEngine;
using System.Collections;

/// <summary>
/// Sends the level's humvees and helicopters in waves once play begins, then sets
/// GameManager.waves_completed. The arrays are indexed by the level number as GameManager counts
/// it (0–20): mission 2's levels are 11 to 20.
/// </summary>
public class enemy_spawner : MonoBehaviour {
	public static int max_rockets;
	public int[] number_of_humvees;
	public int[] number_of_helis;
	public int[] number_of_rockets;
	public GameObject humvee_prefab;
	public GameObject heli_prefab;
	public float wave_delay = 5f;
	private int level_no;

	void Awake () {
		level_no = Singleton<GameController>.Instance.SelectedLevel;
		if (Singleton<GameController>.Instance.SelectedMission == 2) {
			level_no += GameController.LEVELS_PER_MISSION;
		}
		// UIController.Start reads the level's rocket allowance.
		max_rockets = number_of_rockets[level_no];
	}

	void Start () {
		StartCoroutine(send_waves());
	}

	/// <summary>
	/// Each wave sends one humvee and one helicopter while the level has any left. The waits are in
	/// scaled time, so nothing comes before the tap to play or during a pause.
	/// </summary>
	IEnumerator send_waves () {
		class_of_trans spawn_pos = GameObject.FindGameObjectWithTag("humvee_spawn_pos").GetComponent<class_of_trans>();
		int humvees = 0;
		int helis = 0;
		do {
			yield return new WaitForSeconds(wave_delay);
			if (humvees < number_of_humvees[level_no]) {
				GameObject humvee = Instantiate(humvee_prefab, spawn_pos.trasn[humvees % spawn_pos.trasn.Length].position, Quaternion.identity) as GameObject;
				humvee.GetComponent<humvee_controller>().set_spawn_id(humvees);
				humvees++;
			}
			if (helis < number_of_helis[level_no]) {
				GameObject heli = Instantiate(heli_prefab, transform.position, Quaternion.identity) as GameObject;
				heli.GetComponent<heli_controller>().my_spawn_id(helis);
				helis++;
			}
		} while (humvees < number_of_humvees[level_no] || helis < number_of_helis[level_no]);
		GameManager.waves_completed = true;
	}
}
