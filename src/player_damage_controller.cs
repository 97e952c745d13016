/*
 * Tracks how badly the player is hurt. Armour chosen in PlayerPrefs sets a negative starting
 * damage and uses up one shield. make_damage adds each hit, then blocks further hits until healed
 * runs after healed_time. Reaching 100 sends player_dead to the in-game GUI. A screen overlay
 * flashes on each hit and fades out, and UIController shows either health or armour health.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class player_damage_controller : MonoBehaviour
{
/// <summary>
/// Counts up toward 100, where the player dies. Negative values are armour headroom.
/// </summary>
private float overall_damage;
private bool can_damage;
private bool is_player_dead;
private float r;
private float g;
private float b;
private GameObject gui_obj;
public GameObject Cam;
private int level_no;
private float healed_time;
public GUITexture damage_shower_texture;
private Coroutine healing;

public UIController uiController;
	// Use this for initialization
	void Start ()
	{
	uiController = FindObjectOfType<UIController>();
	
	
	int selected_pos =  PlayerPrefs.GetInt("armour_selected", -1);
	if(selected_pos != -1)
	{
	// Armour starts the damage below zero. Slot 2 gives -140, so 240 points are needed to reach
	// 100. A missing key reads as -1, no armour.
	overall_damage = -(100 + selected_pos * 20);
	// One shield of the chosen slot is used up, floored at 0: a missing key reads 0, becomes -1
	// and is stored as 0.
	int shield_num = PlayerPrefs.GetInt("shield_" + selected_pos);
	shield_num--;
	if(shield_num>=0)
	{
	PlayerPrefs.SetInt("shield_" + selected_pos,shield_num);
	}
	else
	{
	PlayerPrefs.SetInt("shield_" + selected_pos,0);
	}
	
	// Clearing the choice means the next level starts without armour unless armour is chosen
	// again.
	PlayerPrefs.SetInt("armour_selected",-1);
	}
	else
	{
	overall_damage = 0f;
	}
	can_damage = true;
	if(damage_shower_texture != null)
	{
	damage_shower_texture.enabled = false;
	r = damage_shower_texture.color.r;
	g = damage_shower_texture.color.g;
	b = damage_shower_texture.color.b;
	}
	if(GameObject.FindGameObjectWithTag("ingamegui")!=null)
	{
	gui_obj = GameObject.FindGameObjectWithTag("ingamegui");
	}
	level_no = GameManager.level_no;
	// Level 4 gives 1.2 - 0.2 = 1.0 seconds. Level 10 and above clamp to 0.7, so the hit cooldown
	// shrinks on later levels.
	healed_time = 1.2f - (level_no) * 0.05f;
	healed_time = Mathf.Clamp(healed_time,0.7f,1.2f);
    show_damage();
	}
	void Update()
	{
	if(!can_damage && damage_shower_texture!=null && !is_player_dead)
	{
	// During the cooldown the overlay alpha moves 5% of the way toward 0 each frame.
	damage_shower_texture.color = new Vector4(r,g,b,Mathf.Lerp(damage_shower_texture.color.a,0f,0.05f));
	}

	}
	public void make_damage(float current_damage)
	{
	if(Constants.isSoundOn()){
	GetComponent<AudioSource>().Play();
	}
	// A hit of 12 or more cancels any pending heal and clears the cooldown, so it always lands,
	// even inside the window.
	if (current_damage >= 12) {

			if (healing != null) {
				StopCoroutine (healing);
			}
			can_damage = true;
			if (damage_shower_texture != null) {
				damage_shower_texture.enabled = false;
				damage_shower_texture.color = new Vector4 (r, g, b, 1f);
			}

		}
	
	// The armour path skips both the cooldown and overall_damage. It starts a new heal on every
	// hit, and healing keeps only the latest one.
	if (uiController.isArmourSelected) {
			uiController.ArmourHealthDemage ((int)current_damage);
			if (damage_shower_texture != null) {
				damage_shower_texture.enabled = true;
			}
			show_damage ();
			healing = StartCoroutine (healed ());

		} else if(can_damage && !is_player_dead)
		{
		can_damage = false;
		overall_damage = overall_damage + current_damage;
		// For example, starting at -140 with hits of 60 gives -80, -20, 40 and then 100, so the
		// player dies on the fourth hit. is_player_dead then blocks all further damage.
		if(overall_damage >= 100f)
		{
		is_player_dead = true;
		if(GameObject.FindGameObjectWithTag("ingamegui")!=null)
		{
		GameObject ingamegui = GameObject.FindGameObjectWithTag("ingamegui");
		ingamegui.SendMessage("player_dead");
		}
		}
		if(damage_shower_texture != null)
		{
		damage_shower_texture.enabled = true;
		}
		
		show_damage();
		healing = StartCoroutine(healed());
		}
	}
	public IEnumerator healed()
	{
	yield return new WaitForSeconds(healed_time);
	can_damage = true;
	if(damage_shower_texture != null)
		{
		damage_shower_texture.enabled = false;
		// The alpha is reset to 0.7, so the next flash fades from there.
		damage_shower_texture.color = new Vector4(r,g,b,0.7f);
		}
	}
	public void show_damage()
	{
	if(uiController!=null)
	{
	uiController.Health_Demage((int)overall_damage);
	}
	}
	public void use_medic_kit()
	{
	// Sets the damage to 0 even when armour had left it below zero.
	overall_damage = 0f;
	show_damage();
	}
	private IEnumerator Cam_Shake ()
	{
	yield return new WaitForSeconds(0.1f);
		Cam.transform.position += new Vector3(0f,1f,0f);
		yield return new WaitForSeconds(0.11f);
		Cam.transform.position += new Vector3(1f,0f,0f);
		yield return new WaitForSeconds(0.12f);
		Cam.transform.position -= new Vector3(1f,0f,0f);
		yield return new WaitForSeconds(0.13f);
		Cam.transform.position -= new Vector3(0f,1f,0f);
	}
}
