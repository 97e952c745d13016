/*
 * Drives one enemy vehicle. A NavMeshAgent takes it to one of the end points, where it stops
 * within a random distance and tells its weapon to start firing. A copy that finds two or more
 * others of the same clone name destroys itself. damage and explode each remove it once, count the
 * kill in GameManager.humvee_destroyed and leave a wreck when one is assigned.
 */
using UnityEngine;
using System.Collections;

public class humvee_controller : MonoBehaviour
{
private class_of_trans start_pos_script;
private class_of_trans end_pos_script;
private NavMeshAgent agent;
private int max_start_pos;
private int max_end_pos;

private bool is_moving;
private Vector3 target_point;
private int counter;
private float stopping_distance;
private bool is_destroyed;

private int total_health = 100;
/// <summary>
/// -1 means no assigned end point. set_spawn_id must run before Start for the value to be used.
/// </summary>
private int my_pos_id = -1;

public GameObject weapon;
public GameObject destroyed_car;
public GameObject air_strike_explosion;


	// Use this for initialization
	void Start ()
	{
		is_destroyed = false;
		start_pos_script = GameObject.FindGameObjectWithTag("humvee_spawn_pos").GetComponent<class_of_trans>();
		end_pos_script = GameObject.FindGameObjectWithTag("humvee_end_pos").GetComponent<class_of_trans>();
		max_start_pos = start_pos_script.trasn.Length;
		max_end_pos = end_pos_script.trasn.Length;
		agent = gameObject.GetComponent<NavMeshAgent>();
		int rand_id;
		// An id past the end points falls back to a random one. For example, id 4 with three end
		// points picks from 0 to 2.
		if(my_pos_id == -1 || my_pos_id >= max_end_pos)
		{
			rand_id = Random.Range(0,max_end_pos);
		}
		else
		{
			rand_id = my_pos_id;
		}
		agent.SetDestination(end_pos_script.trasn[rand_id].position);
		target_point = end_pos_script.trasn[rand_id].position;
		agent.speed = Random.Range(7f,9f);
		is_moving = true;
		// This is the int overload, where the maximum is excluded, so the stopping distance is 5
		// to 14.
		stopping_distance = Random.Range(5,15);
		StartCoroutine(check_for_others());
	}

IEnumerator check_for_others()
{
yield return null;
int same_humvees = 0;
GameObject[] objs = GameObject.FindGameObjectsWithTag("Enemy");
foreach(GameObject obj in objs)
{
// The match depends on the exact clone name of the instantiated prefab.
if( obj.name == "Humvee1(Clone)" && obj != gameObject && gameObject.activeInHierarchy)
{
same_humvees++;
}
}
if (same_humvees >= 2)
{
// Health is 100, so 1000 always pushes it below zero and destroys this copy.
damage(1000);
}

}
	// Update is called once per frame
	void Update ()
	{
	if(is_moving)
	{
	counter++;
	// The distance is checked only on every fifth frame.
	if(counter >= 5){
	counter = 0;
		float dist = Vector3.Distance(transform.position,target_point);
		if(dist <= stopping_distance)
		{
			agent.Stop();
			is_moving = false;
			if(weapon != null)
			{
				weapon.SendMessage("start_firing");
			}
		}
			 }
	}
	else
	{

	}
	}
public void explode()
{
	// is_destroyed stops a kill from being counted twice when both explode and damage reach it.
	if(!is_destroyed){
	is_destroyed = true;
	GameManager.humvee_destroyed++;
	if(destroyed_car != null)
	{
	GameObject wreck = (GameObject)Instantiate(destroyed_car,transform.position,Quaternion.identity);
	wreck.transform.localEulerAngles = transform.localEulerAngles;
Destroy(gameObject);
		}
else{
Destroy(gameObject);
}
}

}
public void damage(int damage_amount)
{
if(is_destroyed){return;}
total_health -= damage_amount;
// Health must go below zero, so exactly 100 damage leaves the vehicle alive at 0. Unlike explode,
// this path also spawns the air strike explosion.
if(total_health < 0 && !is_destroyed)
{
is_destroyed = true;
GameManager.humvee_destroyed++;
if(destroyed_car != null)
{
GameObject wreck = (GameObject)Instantiate(destroyed_car,transform.position,Quaternion.identity);
wreck.transform.localEulerAngles = transform.localEulerAngles;

	if(air_strike_explosion != null)
	{
	Instantiate(air_strike_explosion,transform.position,Quaternion.identity);
	}
Destroy(gameObject);
}
else{

if(air_strike_explosion != null)
{
Instantiate(air_strike_explosion,transform.position,Quaternion.identity);
}
Destroy(gameObject);


}
}
}
public void set_spawn_id(int id)
{
my_pos_id = id;
}




}
