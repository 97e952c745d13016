/*
 * Runs the in-game HUD. It reads missile, air strike, medi-pack and armour counts from the
 * StoreManager on GameController, shows them in labels, and spends them when buttons are pressed.
 * Fire buttons only set isFire, and Update polls it every frame to call ShootFromCanvas or
 * FireIsStop on the WeaponController. Opening the store or the pause panel freezes play by setting
 * Time.timeScale to 0. Start seeds weaponLauncher with the level rockets plus the bought missiles
 * before filling the labels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
	[HideInInspector]
	public GameObject store,player,jet,pauseUI,levelUp,levelFail,show_ArmourHealth,tapToPlay;
	[HideInInspector]
	public WeaponController weaponController;

	/// <summary>
	/// Stays true between Fire and FireUp, so shooting continues every frame while the button is
	/// held.
	/// </summary>
	private bool isFire;
	//UI labels
	[HideInInspector]
	public Text 	armourHealthCountText,
	missilesCountText, 
	airStrikeCountText, 
	mediPackCount,
	PlayerHealth,
	levelNumber;
	
	private StoreManager 	storeManager;
	
	/// <summary>
	/// Percent health shown in the label, kept within 0 to 100 by Health_Demage.
	/// </summary>
	int player_health = 100;
	
	//Get count of missiles left
	[HideInInspector]
	public WeaponLauncher weaponLauncher;
	
	/// <summary>
	/// InitialRockets counts the level rockets left; storeMissile and totalMissile are set only in
	/// MissileCalculation.
	/// </summary>
	public int InitialRockets, totalMissile,storeMissile;

	/// <summary>
	/// Becomes true once the level rockets run out; after that each shot takes a missile from the
	/// store.
	/// </summary>
	private bool isStoreMissile = false;


	/// <summary>
	/// Points left on the active armour pack, set in Armour and reduced by ArmourHealthDemage.
	/// </summary>
	private int ArmourHealth = 0;

	public bool isArmourSelected = false;
	void Start()
	{
		storeManager = Singleton<GameController>.Instance.storeManager;
		PlayerHealth.text = "100";
		MissileCalculation ();
		UpdateAllLabels();
	}

	public Image crossHair;

	void Awake()
	{
		gameStarter = FindObjectOfType<game_starter>();

		levelNumber.text = Singleton<GameController>.Instance.SelectedLevel.ToString();
		SoundController sound = FindObjectOfType<SoundController> ();
		if (sound != null) {
			sound.PlayInGameMusic();
		}
	}

	/// <summary>
	/// Example: 5 level rockets and 3 bought gives 8 on the launcher; a negative store count is
	/// treated as 0 here.
	/// </summary>
	private void MissileCalculation()
	{
		InitialRockets = enemy_spawner.max_rockets;
	
		storeMissile = storeManager.GetMissileCount ();

		print ("store missiles are " + storeMissile);
		if (storeMissile < 0) {
			storeMissile = 0;
		}
		totalMissile = InitialRockets + storeMissile;

		print ("Ini rockets are : " + InitialRockets + "and total are : "+ totalMissile);
		weaponLauncher.rockets_remaining = totalMissile;
	}
	void Update()
	{


		if(isFire)
		{
			weaponController.ShootFromCanvas();
		}
		else
		{
			weaponController.FireIsStop();
		}
	}
	
	public void UpdateAllLabels()
	{
        updateMissileCount();
        updateAirStrikeCount();
        updateMediPackCount();
	}

    /// <summary>
    /// Recomputes the count as bought missiles plus level rockets left, and gives it to both the
    /// launcher and the label.
    /// </summary>
    public void updateMissileCount()
    {
        int missileCount = storeManager.GetMissileCount() + InitialRockets;
        weaponLauncher.rockets_remaining = missileCount;
        missilesCountText.text = missileCount.ToString();
    }

    public void updateAirStrikeCount()
    {
        int airStrikes = storeManager.GetAirStrikeCount();
		airStrikeCountText.text = airStrikes.ToString();
    }

    public void updateMediPackCount()
    {
        int mediPack = storeManager.GetMediPackCount();
        print("medi val is" + mediPack);
		mediPackCount.text = mediPack.ToString();
    }

	/// <summary>
	/// With a pack selected, its item count becomes the armour points and the selection is reset to
	/// -1, so the next press opens the store unless a new pack is picked.
	/// </summary>
	public void Armour()
	{
		print ("Armour");
		print (storeManager.GetSelectedArmour());

		if (storeManager.GetSelectedArmour() >= 0) {
			armourHealthCountText.text = string.Empty + storeManager.armourPackItemCount [storeManager.GetSelectedArmour()];
			isArmourSelected = true;
			ArmourHealth = storeManager.armourPackItemCount [storeManager.GetSelectedArmour()];
			show_ArmourHealth.SetActive (true);
			storeManager.SetSelectedArmour (-1);
		} else {
			Show_Store();		
		}
	}

	public void Medi()
	{
		print ("Medi");
		
		
		// A kit spends one pack and tells the player object to heal through SendMessage; with none
		// left, the store opens and play is paused.
		if (Singleton<GameController>.Instance.storeManager.GetMediPackCount () > 0) {
			Singleton<GameController>.Instance.storeManager.GiveMediPack (-1);
			player.SendMessage ("use_medic_kit");	
		} 
	 	else {
			store.SetActive (true);
			Time.timeScale =0f;
			
		}
		updateMediPackCount();
	}
	

	public void AirStrike() {


		if (Singleton<GameController>.Instance.storeManager.GetAirStrikeCount () > 0) {

			// The jet spawns 10 units to the left of and 2 below the player, or below the main
			// camera if no Player-tagged object exists, or below the origin if neither does. It
			// then turns to face that point.
			Vector3 player_position = Vector3.zero;

			if (GameObject.FindGameObjectWithTag ("Player") != null) {
				player_position = GameObject.FindGameObjectWithTag ("Player").transform.position;
			} else if (Camera.main != null) {
				player_position = Camera.main.transform.position;
			}

			GameObject airStrikeJet = Instantiate (jet, new Vector3 (player_position.x - 10, player_position.y - 2, player_position.z), Quaternion.identity) as GameObject;

			airStrikeJet.transform.LookAt(player_position);
				
			Singleton<GameController>.Instance.storeManager.GiveAirStrike (-1);
		}
		else {
			
			Show_Store();
			
			
		}
		updateAirStrikeCount();
	}
	public void PauseClick() {
			pauseUI.SetActive (true);
		StopVoices ();
			Time.timeScale = 0f;
		IntegrationManager.Instance.ShowStaticAd ("Unity");
	}
	public void WeaponChange() {
		print("Weaponchange");
		weaponController.ChangeGun ();

	}
	
	/// <summary>
	/// Also hides the ad banner when fire is pressed while the banner is loaded or on screen.
	/// </summary>
	public void Fire() {
		isFire = true;

		if (AllAds.instance.banner.IsOnScreen || AllAds.instance.banner.IsLoaded) {
			AllAds.instance.HideBanner ();
		}
	}
	
	public void FireUp() {
		isFire = false;
	}
	
	public void Show_Store() {

		store.SetActive (true);
		Time.timeScale =0f;
	}
	public GameObject LevelUpBoat;
	//Level up with delay
	public void LevelUp() {
		
			LevelUpBoat.SetActive(true);


		// The level-up panel appears only after 15 seconds, so LevelUpBoat shows first.
		StartCoroutine( WaitForLevelUp(15f));
		
		SpecialVoices ();
	}
	//Level fail
	public void LevelFail() {
		levelFail.SetActive (true);
		StopVoices ();
	}
	//decrement missiles count and pass the new count to weapon launchere
	public void Decrement_Missile() {
		
			// Example: with 1 level rocket, the first shot leaves 0. The next shot makes it -1,
			// which switches to store missiles and resets it to 0, so that shot is charged to the
			// store.
			if (!isStoreMissile) {
				InitialRockets--;
			}
			
			if (InitialRockets < 0) {
					isStoreMissile = true;
					InitialRockets = 0;
			}
			print ("rockets after fire are : " + InitialRockets);
			
			if (isStoreMissile) {
				
					if (storeManager.GetMissileCount () >= 0) {
							storeManager.GiveMissile (-1);
					}
						print ("Store missile is using :" + storeManager.GetMissileCount ());
			}
			updateMissileCount();
	}
	
	
	//decrement health with max 100 in %
	//damages - already taken damges

	public void Health_Demage(int overall_damage)
	{
		// The argument is the total damage so far, not one hit: 30 gives 70, 130 gives 0 after
		// clamping, and negative input is capped at 100.
		player_health = 100-overall_damage;
		
		if (player_health > 100) {
			
			player_health = 100;
		}
		
		if (player_health < 0) {
			player_health = 0;
		}
		
		PlayerHealth.text = player_health.ToString ();
	}

	public void ArmourHealthDemage(int damage)
	{
		ArmourHealth = ArmourHealth - damage;
		armourHealthCountText.text = ArmourHealth.ToString ();

		// At zero or below the armour is no longer selected, but the label still shows the value,
		// which can be negative.
		if (ArmourHealth <= 0) {
			isArmourSelected = false;
		}
	}
	//Change cross hair color when hit
	public void ChangeCrossHairColor(int val)
	{
		// 0 turns the crosshair red; any other value sets it back to white.
		if (val == 0) {
			crossHair.color = Color.red;
		}
		else{
			crossHair.color = Color.white;
		}
	}

	/// <summary>
	/// Hides the tap prompt, starts the level through the game_starter found in Awake if there is
	/// one, and plays the start voice, which needs StartVoice assigned.
	/// </summary>
	public void TapToPlay()
	{
		tapToPlay.SetActive (false);
		if (gameStarter != null) {

				gameStarter.start_the_game();

		}
		StartVoice.PlaySound ();
	}
	public HeliVoiceController StartVoice;
	/// <summary>
	/// Looks up a HeliVoiceController on each call instead of using StartVoice, and does nothing
	/// when none exists.
	/// </summary>
	public void StopVoices()
	{
		HeliVoiceController voices = FindObjectOfType<HeliVoiceController>();
		if (voices != null) {
			voices.Mute();
		}
	}

	public void SpecialVoices()
	{
		HeliVoiceController voices = FindObjectOfType<HeliVoiceController>();
				if (voices != null) {
						voices.LevelUp ();
					print ("in special voices");
								}
	}
	
	
	
	game_starter gameStarter;
	IEnumerator WaitForLevelUp(float sec) {
		
		yield return new WaitForSeconds(sec);
		levelUp.SetActive (true);
	}
}
