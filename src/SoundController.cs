using UnityEngine;

/// <summary>
/// Plays the music and the button click. It sits on an object of the first scene that is kept
/// across scenes; later copies of it drop themselves.
/// </summary>
public class SoundController : MonoBehaviour
{
	public AudioSource musicSource;
	public AudioSource clickSource;
	public AudioClip mainMenuMusic;
	public AudioClip inGameMusic;
	public AudioClip levelClearMusic;
	public AudioClip levelFailMusic;
	public AudioClip buttonClick;

	private static SoundController kept;

	void Awake()
	{
		if (kept == null)
		{
			kept = this;
			DontDestroyOnLoad(gameObject);
			Singleton<GameController>.Instance.soundController = this;
		}
		else
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Plays only while sound is on.
	/// </summary>
	public void PlayButtonClick()
	{
		if (Constants.isSoundOn())
		{
			clickSource.clip = buttonClick;
			clickSource.Play();
		}
	}

	public void PlayMainMenuMusic()
	{
		PlayMusic(mainMenuMusic);
	}

	public void PlayInGameMusic()
	{
		PlayMusic(inGameMusic);
	}

	public void PlayLevelClearMusic()
	{
		PlayMusic(levelClearMusic);
	}

	public void PlayLevelFailMusic()
	{
		PlayMusic(levelFailMusic);
	}

	public void StopMusic()
	{
		musicSource.Stop();
	}

	/// <summary>
	/// Plays only while music is on.
	/// </summary>
	private void PlayMusic(AudioClip clip)
	{
		if (!Constants.isMusicOn())
		{
			return;
		}
		musicSource.Stop();
		musicSource.clip = clip;
		musicSource.Play();
	}
}
