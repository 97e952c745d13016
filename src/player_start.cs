/*
 * On Awake, moves this object to the start transform at GameManager.level_no, so the array needs
 * an entry for every level index.
 */
using UnityEngine;

public class player_start : MonoBehaviour {
	private int level_no;
	public Transform[] mission_start_transform;

	void Awake() {
		level_no = GameManager.level_no;
		if (mission_start_transform != null) {
			transform.position = mission_start_transform[level_no].position;
		}
	}
}
