/*
 * Manages the player's two weapon models, shooting through WeaponLauncher entries and a looping
 * recoil shake. Start picks weapon 1, shows only its model and caches the scene's GUI objects.
 * While weapon 1 is active, Update casts a ray from the screen centre each frame and reddens the
 * crosshair over enemies. ShootFromCanvas and FireIsStop share the FireStopped flag that keeps the
 * recoil loop running. ChangeGun toggles between models 0 and 1 and keeps the crosshair and button
 * texture in step.
 */
using UnityEngine;
using System.Collections;


public class WeaponController : MonoBehaviour {

	public GameObject[] weapon_models;
	public GameObject[] WeaponLists; 
	[HideInInspector]  public int CurrentWeapon=0; 

	public GameObject Gun;
	private GUITexture fire_btn, change_weapon;
	private InGameGUI gui_script;
	
	private bool delay_in_start;
	
	private bool FireStopped;
	private UIController uiController;
	
	 void Start () {
     
		// Both objects must exist by these exact names, or Start throws.
		fire_btn = GameObject.Find("fire_btn").GetComponent<GUITexture>();
		change_weapon =  GameObject.Find("weapon_change").GetComponent<GUITexture>();
		CurrentWeapon = 1; 
		
		foreach(GameObject weapon in weapon_models){

			// Only the chosen model stays active, so one gun shows at a time.
			if(weapon==weapon_models[CurrentWeapon])
			weapon_models[CurrentWeapon].SetActive(true);
			else
			weapon.SetActive(false);
		}
		if(change_btn_texs[CurrentWeapon] !=null){
			change_weapon.texture =	change_btn_texs[CurrentWeapon];
		}
		play_anim = false; 
		if(GameObject.FindGameObjectWithTag("ingamegui") != null){
			gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
		}
		if(CurrentWeapon==1 && gui_script != null){
			gui_script.should_show_crosshair = true; 
		}
	delay_in_start = true;	
	// The centre point is cached once, so later screen resizes are not followed.
	screen_width_mid = Screen.width/2;
	screen_height_mid = Screen.height/2;	
	raycasting_screen_vector = new Vector3(screen_width_mid, screen_height_mid, 0f);	
		
		uiController = FindObjectOfType<UIController>();
}
	

	[HideInInspector]
	public bool play_anim; 
	float screen_width_mid;
	float screen_height_mid;
	Vector3 raycasting_screen_vector;
	void Update()
	{
		 
		if(CurrentWeapon==1)
		{
			RaycastHit Hit;
		Ray ray = Camera.main.ScreenPointToRay(raycasting_screen_vector);
		// The direction is scaled but the range is capped at 1500 units.
		if (Physics.Raycast(ray.origin, ray.direction * 1000, out Hit, 1500f))
		{
			// Either enemy tag turns the crosshair red, colour index 0, and anything else uses
			// index 1.
			if(Hit.collider.CompareTag("Enemy") || Hit.collider.CompareTag("enemy_soldier"))
				{
					if(gui_script != null) gui_script.red_cross_hair = true; 
					 if(uiController != null){
						uiController.ChangeCrossHairColor(0);
					}
				}
				else{
					if(gui_script != null) gui_script.red_cross_hair = false; 
					if(uiController != null){
						uiController.ChangeCrossHairColor(1);
					}
				}
		}
		else{
			// A miss clears the red flag but leaves the UIController colour as it was.
			if(gui_script != null) gui_script.red_cross_hair = false; 
		}
		}
	}
	
	//выстрел оружием из списка
	public Texture2D[] change_btn_texs; 
	public void LaunchWeapon(int index)
	{
		// CurrentWeapon changes even when the index has no launcher.
		CurrentWeapon = index;
		if(CurrentWeapon <WeaponLists.Length && WeaponLists[index]!=null) 
		{
			WeaponLists[index].gameObject.GetComponent<WeaponLauncher>().Shoot();
		}
	}
	
	//выстрел оружием из списка
	public void LaunchWeapon()
	{
		if(CurrentWeapon <WeaponLists.Length && WeaponLists[CurrentWeapon]!=null) 
		{
			WeaponLists[CurrentWeapon].gameObject.GetComponent<WeaponLauncher>().Shoot();
		}
	}
	
	
	public void finish_delay(){
		delay_in_start = false;
	}
	
	/// <summary>
	/// Each cycle nudges the gun back 0.03 on world z, returns it 0.04 s later, and restarts itself
	/// until FireStopped is set, about every 0.06 s.
	/// </summary>
	IEnumerator MoveBack_Fro(){
		yield return new WaitForSeconds(.02f);
		
		Gun.transform.position -= new Vector3(0,0,0.03f);
		yield return new WaitForSeconds(.04f);
		Gun.transform.position += new Vector3(0,0,0.03f);
		
		if(FireStopped==false){
			StartCoroutine(MoveBack_Fro());
		}
	}
	
	public void ShootFromCanvas(){
		
		LaunchWeapon();
		// FireStopped starts false, so the loop starts only once FireIsStop has set it.
		if(FireStopped == true){
			StartCoroutine(MoveBack_Fro());
			FireStopped = false;
		}
	}
	
	public void FireIsStop(){
		// A cycle already running finishes and then does not restart.
		FireStopped = true;
		StopCoroutine(MoveBack_Fro());
	}
	
	public void ChangeGun(){
		weapon_models[CurrentWeapon].SetActive(false);
		CurrentWeapon ++;
			// Cycling gives 0 to 1, then 1 to 2, which wraps to 0, so weapon_models needs two
			// entries.
			if(CurrentWeapon >=2){
				CurrentWeapon = 0 ;
			
			}
			weapon_models[CurrentWeapon].SetActive(true);
			// change_btn_texs must have an entry for each index used.
			if(change_btn_texs[CurrentWeapon] !=null){
		change_weapon.texture =	change_btn_texs[CurrentWeapon];
			}
			if(CurrentWeapon==1 && gui_script != null){
				gui_script.should_show_crosshair = true; 
			}
			else if(CurrentWeapon==0 && gui_script != null){
				gui_script.should_show_crosshair = false; 
			}

	}
	
}
