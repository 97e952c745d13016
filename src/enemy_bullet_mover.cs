using UnityEngine;

/// <summary>
/// Carries an enemy bullet or rocket toward target. Touching the Player hands it damage; 12 or more
/// is a heavy hit there, so rockets carry at least 12 and bullets less. It is removed on a hit, on
/// reaching the target or after life_time seconds.
/// </summary>
public class enemy_bullet_mover : MonoBehaviour {
	[HideInInspector]
	public Vector3 target;
	public float speed = 60f;
	public float damage = 5f;
	public float life_time = 3f;

	void Start () {
		Destroy(gameObject, life_time);
	}

	void Update () {
		if (transform.position == target) {
			Destroy(gameObject);
		}
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
	}

	void OnTriggerEnter (Collider other) {
		if (other.CompareTag("Player")) {
			other.SendMessage("make_damage", damage);
			Destroy(gameObject);
		}
	}
}
