/*
 * Moves a player bullet toward target at 200 units per second, destroying it on arrival, after 2
 * seconds, or on most trigger hits.
 */
using UnityEngine;

public class player_bullet_mover : MonoBehaviour {
	
	public Vector3 target;
	public GameObject BulletEffect;

	// Use this for initialization
	void Start () {
		// A zero target counts as never set.
		if (target == Vector3.zero) {
			Destroy(gameObject);
		}
		Destroy(gameObject, 2);
	}

	void Awake() {
	}

	// Update is called once per frame
	void Update () {

		if (transform.position == target) {
			Destroy(gameObject);
		}
		transform.position = Vector3.MoveTowards(transform.position, target, 200*Time.deltaTime);
	}


	void OnTriggerEnter(Collider other)
	{
      // Barrels get their BarelExplosion enabled and the bullet carries on. Objects named
      // enemy_bullet_normal(Clone) are passed through.
      if (other.CompareTag("Enemy")) {
          other.SendMessage ("damage", 2);
          Destroy (gameObject);
  	} else if (other.transform.gameObject.tag == "barel") {
  		other.transform.gameObject.GetComponent<BarelExplosion> ().enabled = true;
      }
	    else if (other.gameObject.name != "enemy_bullet_normal(Clone)") 
	    {
	        Destroy(gameObject);
	    }
	}


}
