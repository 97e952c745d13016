/*
 * When spawned, plays one random clip at its position and pushes every rigidbody whose collider
 * lies within Radius away from that point, with extra upward lift.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {
	
	public int Force;
	public int Radius;
	public AudioClip[] Sounds;
	
	void Start () {
		
		Vector3 Explosion = transform.position;
		
		Collider [] coll= Physics.OverlapSphere(Explosion, Radius);
		
		if(Sounds.Length >0)
		AudioSource.PlayClipAtPoint(Sounds[Random.Range(0,Sounds.Length)],transform.position);
		
		foreach(Collider c in coll)
		{
			if(c.GetComponent<Rigidbody>())
			c.GetComponent<Rigidbody>().AddExplosionForce(Force, Explosion, Radius,3);
		}
	}
}
