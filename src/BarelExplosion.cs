using UnityEngine;

public class BarelExplosion : MonoBehaviour 
{
	//	Particle system reference.
	public GameObject ref_explosion;

	void Awake () 
	{
	
	}
	
	// Use this for initialization
	void Start () 
	{
			// Kills every enemy_soldier collider within 15 units, each of which needs an
			// enemy_controller. The barrel hides at once and is destroyed after 4 s.
			Instantiate(ref_explosion, gameObject.transform.position, Quaternion.identity);
		
			Collider[] hitColliders = Physics.OverlapSphere(transform.position, 15);

			foreach (Collider col in hitColliders)
			{
				if (col.transform.gameObject.CompareTag ("enemy_soldier")) 
				{
					col.GetComponent<enemy_controller> ().die_viaBarel ();
				}
			}


		gameObject.SetActive (false);
		Destroy (gameObject, 4f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
}
