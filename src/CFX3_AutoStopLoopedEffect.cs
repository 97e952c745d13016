/*
 * Counts effectDuration seconds down from each enable, then stops the particle system and its
 * children and disables any CFX3_Demo_Translate on this object.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX3_AutoStopLoopedEffect : MonoBehaviour {
	public float effectDuration = 2.5f;			// Duration after which the system will stop
	private float timeLeft;

	void OnEnable()
	{
		timeLeft = effectDuration;
	}

	void Update()
	{
		// Once timeLeft reaches zero this check fails, so the stop runs only once per enable.
		if(timeLeft > 0)
		{
			timeLeft -= Time.deltaTime;
			
			if(timeLeft <= 0)
			{
				GetComponent<ParticleSystem>().Stop(true);
				CFX3_Demo_Translate trans = gameObject.GetComponent<CFX3_Demo_Translate>();
				if(trans != null)
				{
					trans.enabled = false;
				}
			}
		}
	}
}
