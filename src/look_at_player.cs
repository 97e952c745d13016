using UnityEngine;

public class look_at_player : MonoBehaviour {
	
	private Transform player;

	// Use this for initialization
	void Start () {
	    player = GameObject.FindGameObjectWithTag("Player").transform;	
	}
	
	// Update is called once per frame
	void Update () {
		// Slerp by 0.1 each frame turns a tenth of the way toward the player, so speed depends on
		// frame rate.
		Quaternion targetRotation = Quaternion.LookRotation(player.position - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation,  0.1f);
	}
}
