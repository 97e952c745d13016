using UnityEngine;

/// <summary>
/// An enemy soldier (tag enemy_soldier). It dies when a barrel blows up near it.
/// </summary>
public class enemy_controller : MonoBehaviour {
	private bool is_dead = false;

	/// <summary>
	/// Counts the kill once, however many barrels reach the soldier.
	/// </summary>
	public void die_viaBarel () {
		if (is_dead) {
			return;
		}
		is_dead = true;
		GameManager.soldier_killed += 1;
		Destroy(gameObject);
	}
}
