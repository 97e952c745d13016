/*
 * Drives a projectile each physics step, either forcing its velocity or facing it along its
 * physical velocity, and removes it after Lifetime seconds.
 */
using UnityEngine;

public class MoverBullet : WeaponBase {
	
	public float Speed = 80;
	public float SpeedMax=80;
	public int Lifetime=0;
	public float SpeedMult=1;
	
	void Start()
	{
		Destroy(gameObject,Lifetime);
	}
	
	void FixedUpdate () {
	
		if(!GetComponent<Rigidbody>()) return;
	
		
			if(!RigidbodyProjectile) //передвижение без физики
			GetComponent<Rigidbody>().velocity = transform.forward*Speed;
			else{
				if(GetComponent<Rigidbody>().velocity.normalized != Vector3.zero) transform.forward = GetComponent<Rigidbody>().velocity.normalized;
			}
		
		
		// Speed grows by SpeedMult per second until it reaches SpeedMax, so equal defaults give
		// none.
		if(Speed <SpeedMax)
		Speed+= SpeedMult*Time.fixedDeltaTime;
		
		
	}
}
