/*
 * Aims an enemy weapon at the tagged Player each frame and fires once the player comes within
 * min_distance of this object's root. Range is checked every fifth frame until it passes, and
 * firing then stays on. A weapon without has_rocket fires only bullets. One with it switches
 * between bullet and rocket modes, picking one at random at start and again after 50 bullets or 1
 * rocket through can_fire_change.
 */
using UnityEngine;

public class enemy_weapon_controller : MonoBehaviour {
	private Transform player;
	private Vector3 player_pos;
	private int counter = 0;
	private bool can_fire = false;
	private float next_fire_time;
	/// <summary>
	/// This is the minimum gap in seconds between shots. Rocket mode swaps in a 3-second gap.
	/// </summary>
	public float fire_rate = 0.04f;
	private float simple_fire_rate;
	private float rocket_fire_rate;
	public float min_distance;
	private bool fire_rocket_on = false;
	private int number_of_fire = 0;
	private InGameGUI gui_script;
	public GameObject bullet_prefab;
	public Transform bullet_pos;
	public bool has_rocket = false;
	public GameObject rocket_prefab;

	// Use this for initialization
	void Start () {
	    player = GameObject.FindGameObjectWithTag("Player").transform;
		player_pos = player.position;
		if (has_rocket) {
			// The inspector rate is saved so that can_fire_change can restore it when it returns
			// to bullet mode.
			simple_fire_rate = fire_rate;
			rocket_fire_rate = 3f;
			// The integer Random.Range excludes its upper bound, so this gives 0 or 1 with equal
			// chance.
			int rand_state = Random.Range(0, 2);
			switch (rand_state) {
			case 0:
				fire_rocket_on = false;
				fire_rate = simple_fire_rate;
				break;
			case 1:
				fire_rocket_on = true;
				fire_rate = rocket_fire_rate;
				break;
			}
		}
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
	}
	
	// Update is called once per frame
	void Update () {
	    // The player is looked up again every frame, so aiming follows whichever object holds the
	    // tag at that moment.
	    player = GameObject.FindGameObjectWithTag("Player").transform;
		player_pos = player.position;
		transform.LookAt(player_pos);
		if (!can_fire) {
			counter += 1;
			if (counter >= 5) {
				counter = 0;
				// Distance is measured from the root object, not from the weapon itself.
				float dist = Vector3.Distance(player.transform.position, transform.root.gameObject.transform.position);
				if (dist < min_distance) {
					can_fire = true;
				}
			}
		} else {
			shoot();
		}
		
	}
	
	public void shoot() {
		if (!has_rocket) {
			// For example, with a fire_rate of 0.04 and the last shot at 10.00 s, the next shot
			// comes on the first frame after 10.04 s. That is at most one shot per frame.
			if (Time.time > next_fire_time + fire_rate) {
				next_fire_time = Time.time;
				GameObject bullet = Instantiate(bullet_prefab, bullet_pos.position, Quaternion.identity) as GameObject;
				enemy_bullet_mover script = bullet.GetComponent<enemy_bullet_mover>();
				// The integer ranges add a sideways offset of 0 to 3 and a vertical offset of 0 to
				// 5. Depth is left unchanged.
				script.target = new Vector3(player_pos.x + Random.Range(0, 4), player_pos.y + Random.Range(0, 6), player_pos.z);
			}
		} else {
			if (!fire_rocket_on) {
				if (Time.time > next_fire_time + fire_rate) {
				    next_fire_time = Time.time;
					GameObject bullet = Instantiate(bullet_prefab, bullet_pos.position, Quaternion.identity) as GameObject;
					enemy_bullet_mover script = bullet.GetComponent<enemy_bullet_mover>();
					script.target = new Vector3(player_pos.x + Random.Range(0, 4), player_pos.y + Random.Range(0, 6), player_pos.z);
					number_of_fire += 1;
					// After 50 bullets the mode is rolled again.
					can_fire_change(50);
				}
			} else {
				if (Time.time > next_fire_time + fire_rate) {
				    next_fire_time = Time.time;
					GameObject rocket = Instantiate(rocket_prefab, bullet_pos.position, Quaternion.identity) as GameObject;
					enemy_bullet_mover script = rocket.GetComponent<enemy_bullet_mover>();
					script.target = new Vector3(player_pos.x + Random.Range(0, 4), player_pos.y + Random.Range(0, 4), player_pos.z);
					rocket.transform.LookAt(script.target);
					number_of_fire += 1;
					// A max of 1 means the mode is rolled again after every rocket.
					can_fire_change(1);
				}
			}	
		}	
	}
	
	/// <summary>
	/// heli_controller sends this through SendMessage, which turns firing on without the range
	/// check.
	/// </summary>
	public void start_firing() {
		can_fire = true;
	}
	
	public void can_fire_change(int max) {
		// A new roll can pick the same mode again. Either way the shot count starts over.
		if (number_of_fire >= max) {
			number_of_fire = 0;
			int rand_state = Random.Range(0, 2);
			switch (rand_state) {
			case 0:
				fire_rocket_on = false;
				fire_rate = simple_fire_rate;
				break;
			case 1:
				fire_rocket_on = true;
				fire_rate = rocket_fire_rate;
				break;
			}
		}
	}
}
