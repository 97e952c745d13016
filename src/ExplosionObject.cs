/*
 * When spawned, plays a random clip if sound is on, then scatters Num copies of Prefab near its
 * position. Each copy is destroyed after LifeTimeObject seconds, scaled and, if it has a
 * Rigidbody, pushed randomly.
 */
using UnityEngine;

public class ExplosionObject : MonoBehaviour {
	
	public Vector3 Force;
	public int Scale = 20;
	
	public GameObject Prefab;
	public int Num;
	
	public float LifeTimeObject = 2;
	
	public AudioClip[] Sounds;
	public bool RandomScale=false;
	
	void Start () {
		if(Sounds.Length >0&& Constants.isSoundOn())
		AudioSource.PlayClipAtPoint(Sounds[Random.Range(0,Sounds.Length)],transform.position);
		
		if(Prefab)
		{
			for(int i=0; i<Num; i++)
			{
			// The integer ranges exclude their max, so offsets run -1.0 to 0.9 on x and z and -1.0
			// to 1.9 on y.
			Vector3 Offset = new Vector3(Random.Range(-10,10),Random.Range(-10,20), Random.Range(-10,10))/10;
			GameObject Instance = (GameObject) Instantiate(Prefab, transform.position+Offset, transform.rotation);
			
			Destroy(Instance, LifeTimeObject);
			
				float sc = Scale;
				// The integer overload gives 1 to Scale-1, e.g. 1 to 19 for Scale 20.
				if(RandomScale) sc = Random.Range(1,Scale);
				if(sc >0)
				{
					Instance.transform.localScale = new Vector3(sc,sc,sc);
				}
			
			
				if(Instance.GetComponent<Rigidbody>())
				{
				Vector3 RandomForce = new Vector3(Random.Range(-Force.x, Force.x), Random.Range(-Force.y, Force.y), Random.Range(-Force.z, Force.z));
				Instance.GetComponent<Rigidbody>().AddForce(RandomForce); 
				}
			}
		}
	}
}
