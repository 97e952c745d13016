/*
 * Flies an enemy helicopter toward a transform from the class_of_trans on the heli_dest_pos
 * object. Once close, it turns to face the player and tells its weapon to start firing. damage and
 * explode each add to GameManager.heli_destroyed only once, guarded by is_destroyed, and that
 * count feeds GameManager's win check.
 */
using UnityEngine;

public class heli_controller : MonoBehaviour {
	private Transform player;
	private bool flying;
	private int counter = 0;
	public GameObject weapon;
	public GameObject air_strike_explosion;
	private bool need_rotation = false;
	private bool is_destroyed = false;
	private int total_health;
	private int my_pos_id = -1;
	private Transform destination;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").transform;
		class_of_trans pos = GameObject.FindGameObjectWithTag("heli_dest_pos").GetComponent<class_of_trans>();
		int rand;
		// my_spawn_id only takes effect if it is called before Start runs. An id that is unset or
		// out of range falls back to a random destination.
		if (my_pos_id == -1 || my_pos_id >= pos.trasn.Length) {
		    rand = Random.Range(0, pos.trasn.Length);
		} else {
			rand = my_pos_id;
		}
		destination = pos.trasn[rand];
		flying = true;
		total_health = 100;
	}
	
	// Update is called once per frame
	void Update () {
		if (flying) {
			Quaternion targetRotation = Quaternion.LookRotation(destination.position - transform.position);
			// The heli turns 5% of the remaining angle each frame and moves forward at 10 units
			// per second along its own heading.
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 0.05f);
			transform.Translate(Vector3.forward * 10f * Time.deltaTime);
			need_rotation = true;
		} else {
			if (need_rotation) {
				Quaternion targetRotation = Quaternion.LookRotation(player.position - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation,  0.08f);
				
				Vector3 targetDir = (player.position - transform.position).normalized;
				float dot = Vector3.Dot(targetDir, transform.forward);
				// A dot above 0.95 means the player is within about 18 degrees of the nose. From
				// then on the heli snaps to face the player and sends start_firing every frame.
				if (dot > 0.95f) {
					transform.LookAt(player.position);
					if (weapon != null) {
					    weapon.SendMessage("start_firing");
					}
				}
			}
			return;
		}
		counter++;
		// The counter is never reset, so from the seventh flying frame on, the distance is checked
		// every frame.
		if (counter >= 7) {
			float distance = Vector3.Distance(transform.position, destination.position);
			if (distance < 20f) {
				flying = false;
			}
		}	
	}
	
	/// <summary>
	/// Unlike damage, this removes the heli without spawning the explosion effect.
	/// </summary>
	public void explode () {
		if (!is_destroyed) {
			is_destroyed = true;
			GameManager.heli_destroyed += 1;
			Destroy(gameObject);
		}
	}
	
	public void damage(int damage_amount) {
		if (is_destroyed) {
			return;
		}
		total_health -= damage_amount;
		// The heli is destroyed only when health drops below zero. At 2 damage per player bullet,
		// 50 hits leave it at exactly 0, and the 51st hit destroys it.
		if (total_health < 0 && !is_destroyed) {
			is_destroyed = true;
			GameManager.heli_destroyed += 1;
			if (air_strike_explosion != null) {
				Instantiate(air_strike_explosion, transform.position, Quaternion.identity);
			}
			Destroy(gameObject);
		}
	}
	
	public void my_spawn_id(int id) {
		my_pos_id = id;
	}
}
