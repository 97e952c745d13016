/*
 * Runs the settings panel with music and sound toggles. Both flags are stored through Constants,
 * and the calls here pair 0 with on and 1 with off; sprite index 0 is the on image and 1 the off
 * image. On Start, setBtns reads the stored state and writes 0 for any missing key, so the default
 * is on. Toggling music also stops or restarts the menu music at once, while the sound toggle only
 * changes the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsUIController : MonoBehaviour
{
	public Sprite[] onOffSprite;
	public Image Music;
	public Image Sound;
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start()
	{
		setBtns ();
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.PlayButtonClick ();
		}
	}
	
	private void setBtns()
	{
		// A missing key is written as 0, the on value, and shows the on sprite.
		if (!PlayerPrefs.HasKey ("music")) 
		{
			PlayerPrefs.SetInt ("music", 0);
			Music.sprite = onOffSprite [0];
		} 
		else 
		{
			if(!Constants.isMusicOn())
				{
				Music.sprite = onOffSprite [1];
				}
			else
				{
					Music.sprite = onOffSprite [0];
				}
			
		}
		
		if(!PlayerPrefs.HasKey("sound"))
		{
			PlayerPrefs.SetInt("sound",0);
			Sound.sprite = onOffSprite[0];
		}
		else
		{
			if(!Constants.isSoundOn())
			{
				Sound.sprite = onOffSprite[1];
			}
			else
			{
				Sound.sprite = onOffSprite[0];
			}
			
		}
	}
	
	public void MusicClicked()
	{
		if (Constants.isMusicOn ())
		{
			Music.sprite = onOffSprite[1];
			Constants.setMusic(1);
			if(Singleton<GameController>.Instance.soundController != null)
			{
				Singleton<GameController>.Instance.soundController.StopMusic();
			}
		}
		else 
		{
			Music.sprite = onOffSprite[0];
			Constants.setMusic(0);
			if(Singleton<GameController>.Instance.soundController != null)
			{
				Singleton<GameController>.Instance.soundController.PlayMainMenuMusic();
			}
		}
	}
	
	/// <summary>
	/// Only the flag and the sprite change here; no playing sound is stopped.
	/// </summary>
	public void SoundClicked()
	{
		if(Constants.isSoundOn())
		{
			Sound.sprite = onOffSprite[1];
			Constants.setSound(1);
		}
		else
		{
			Sound.sprite = onOffSprite[0];
			Constants.setSound(0);
		}
	}
	
	/// <summary>
	/// Hides the panel instead of loading a scene, so the menu beneath it stays as it was.
	/// </summary>
	public void BackPressed()
	{
		if(Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.PlayButtonClick();
		}
		gameObject.SetActive (false);
		Resources.UnloadUnusedAssets ();
	}
}
