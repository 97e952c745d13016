using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX3_AutoStopLoopedEffect : MonoBehaviour {
	public float effectDuration = 2.5f;			// Duration after which the system will stop
	private float d;

	/// <summary>
	/// The countdown restarts each time the object is enabled, so a re-enabled effect stops again.
	/// </summary>
	void OnEnable()
	{
		d = effectDuration;
	}

	void Update()
	{
		if(d > 0)
		{
			d -= Time.deltaTime;
			
			if(d <= 0)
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
