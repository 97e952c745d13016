/*
 * Handles the exit confirmation panel. Yes quits the application, and No plays a click when sound
 * is on, then hides the panel. The other buttons open external store pages. RateUsPressed takes
 * its link from Constants.GetAppURI instead of a fixed string.
 */
using UnityEngine;
using UnityEngine.UI;


public class QuitUIController : MonoBehaviour
{
	// Use this for initialization
	void Start(){

	}

	public void YesPressed()
	{
		// Application.Quit has no effect in the Unity editor, only in builds.
		Application.Quit ();
	}
	public void NoPressed()
	{
		if (Constants.isSoundOn () && Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.PlayButtonClick();
		}
		gameObject.SetActive (false);
		Resources.UnloadUnusedAssets ();
	}

	public void MoreGamesPressed(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Top+Action+Games+2015");
	}

	public void RateUsPressed (){
		Application.OpenURL (Constants.GetAppURI());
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

}
