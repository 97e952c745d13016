using UnityEngine;

/// <summary>
/// The damage a missile carries: on touching an object whose tag is in TargetTag it sends
/// damage(Damage) to it, shows Effect there and is removed.
/// </summary>
public class MissileDamage : DamageBase {

	void OnTriggerEnter (Collider other) {
		if (System.Array.IndexOf(TargetTag, other.tag) < 0) {
			return;
		}
		other.SendMessage("damage", Damage);
		if (Effect != null) {
			Instantiate(Effect, transform.position, transform.rotation);
		}
		Destroy(gameObject);
	}
}
