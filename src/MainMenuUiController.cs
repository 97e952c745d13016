/*
 * Drives the main menu screen: button handlers play a click, then switch scenes, open store pages,
 * or show and hide overlay panels. Most navigation goes through waitforSound, which plays the
 * click and waits 0.1 seconds before acting on an integer action id, so the click can start before
 * a scene load. Whether ads were removed is kept in the PlayerPrefs int "AddsBought"; both Start
 * and the purchase callback destroy adssObj when it is 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuUiController : MonoBehaviour
{
	public GameObject adssObj;
	public GameObject ExitUI;
	public GameObject SettingsUI;
	public GameObject StoreUI;
	public GameObject Congratulations;
	public CanvasGroup MG;
	
	void OnEnable()
	{
		
	}

	void OnDisable()
	{
		
	}

	/// <summary>
	/// Only product id 0 counts as the ad-removal purchase; other ids are ignored. It stores the
	/// flag, removes the in-menu ad object, and tells any object tagged "Admob" to hide its banner
	/// through SendMessage.
	/// </summary>
	private void PurchaseSuccesCb(int id)
	{
		if(id == 0)
		{
			PlayerPrefs.SetInt ("AddsBought", 1);
			if(adssObj != null)
			{
				Destroy(adssObj);
			}

			GameObject go = GameObject.FindGameObjectWithTag("Admob");
			if (go != null) {
				go.SendMessage ("HideBanner");
			}
		}
	}

	void Start()
	{
		SetInitialPrefs ();
		SoundController sound = FindObjectOfType<SoundController> ();
		if (sound != null) {
			sound.PlayMainMenuMusic ();
		}
	}

	private void SetInitialPrefs()
	{
		// A missing key reads as 0, so ads stay until a purchase writes 1.
		int val = PlayerPrefs.GetInt ("AddsBought", 0);
		if(val == 1)
		{
			Destroy (adssObj);
		}
		
	}
	
	private void showBanner()
	{
		Debug.Log (" before banner show ");
		Debug.Log (" after banner show ");
	}
	public void Play()
	{
		StartCoroutine (waitforSound (0));
	}
	public void PlayFaderCompleteCB()
	{
		Application.LoadLevel ("MissionSelection");
	}

	public void ratePressed()
	{
		StartCoroutine (waitforSound (2));
	}
	public void settingPressed()
	{
		if (Constants.isSoundOn () && Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.PlayButtonClick();
		}
		SettingsUI.SetActive (true);
	}
	public void storePressed()
	{
		if (Constants.isSoundOn () && Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.PlayButtonClick();
		} 
		StoreUI.SetActive (true);
	}
	public void moreGamesPressed()
	{
		StartCoroutine (waitforSound (3));
	}
	public void moreGamesBackPressed()
	{
		StartCoroutine (waitforSound (4));
	}
	
	public void CrossPressed() 
	{
		Singleton<GameController>.Instance.soundController.PlayButtonClick ();
		IntegrationManager.Instance.ShowStaticAd ("Unity");
		ExitUI.SetActive (true);

	}
	
	public void buyAddsPressed() 
	{
		Singleton<GameController>.Instance.soundController.PlayButtonClick ();
	}
	public void WatchVideo()
	{
		IntegrationManager.Instance.ShowRewardedVideoAds("Unity");
	}
	public void Game1Pressed() 
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.gallevio.Navy.Gunner.wars.newgames2016");
	}
	public void Game2Pressed() 
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.gallevio.android.google.gunship.gunner.destroyer.helicopter3d");
	}
	public void Game3Pressed() 
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.gallevio.navy.army.convoy.ambush.google");
	}
	public void Finished()
	{
		Congratulations.SetActive(true);
	}
	/// <summary>
	/// Ids: 0 loads MissionSelection, 2 opens a store page, 3 shows the MG panel and 4 hides it and
	/// plays a video ad; 1 and any other id do nothing after the delay.
	/// </summary>
	private IEnumerator waitforSound(int id)
	{
		if (Constants.isSoundOn () && Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.PlayButtonClick();
		}
		yield return new WaitForSeconds(0.1f);

		switch(id) {

		case 0:

			Application.LoadLevel ("MissionSelection");
			break;
			
		case 1:
			break;

		case 2:
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.gallevio.gunship.gunner.battlefield.google");
			break;

		case 3:
			// Alpha, blocksRaycasts and interactable are set together so the panel is both visible
			// and clickable; alpha alone would leave it ignoring input.
			MG.alpha = 1;
			MG.blocksRaycasts = true;
			MG.interactable = true;
			break;

		case 4:
			MG.alpha = 0;
			MG.blocksRaycasts = false;
			MG.interactable = false;
			AllAds.instance.ShowUnityVideo ();
			break;
			
		}
	}
	
	void Update()
	{
		// Escape acts only while an object tagged "QuitUI" exists, hiding the exit panel and
		// showing a static ad.
		if (Input.GetKeyDown (KeyCode.Escape) && GameObject.FindGameObjectWithTag ("QuitUI") != null) 
		{
			IntegrationManager.Instance.ShowStaticAd("Unity");
			ExitUI.SetActive (false);
		} 
	}
}
