/*
 * Plays a random voice clip every 15 seconds while Stop is false, and plays delayed power-up and
 * level-up clips on request, all through the one AudioSource fetched in Awake. A clip plays only
 * when Constants.isSoundOn() is true. The level-up coroutine mutes the source after its clip ends,
 * and the power-up coroutine unmutes it first, so the two share the mute state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeliVoiceController : MonoBehaviour
{
    public AudioClip[] audioClip;
    public AudioClip[] powerUps;
    public AudioClip[] LevelUpSounds;
    private float VoiceInterval = 15f;
    private float LastVoiceTime;
    private AudioSource audiosource;
    public bool Stop;
    // Use this for initialization
    void Start()
    {
        // Starting the timer here holds back the first voice line by a full interval, 15 seconds
        // after Start.
        LastVoiceTime = Time.time;
    }
    void Awake()
    {
        audiosource = GetComponent<AudioSource>();
    }
    // Update is called once per frame
    void Update()
    {
        if (Stop)
            return;
        if (Time.time > LastVoiceTime + VoiceInterval)
        {
            LastVoiceTime = Time.time;
            PlaySound();
        }
    }
    public void PlaySound()
    {
        if (Constants.isSoundOn())
        {
            // The integer Random.Range excludes its upper bound, so Val runs from 0 to Length - 1,
            // and the array needs at least one clip.
            int Val = Random.Range(0, audioClip.Length);
            audiosource.clip = audioClip[Val];
            audiosource.Play();
        }
    }
    public void PowerUpSound()
    {
        StartCoroutine(WaitForSound(0.5f));
    }
    public void LevelUp()
    {
        StartCoroutine(LevelUpSpecialSounds(1f));
    }
    public void Mute()
    {
        audiosource.mute = true;
    }
    public void UnMute()
    {
        audiosource.mute = false;
    }
    IEnumerator WaitForSound(float sec)
    {
        yield return new WaitForSeconds(sec);
        if (Constants.isSoundOn())
        {
            UnMute();
            int Val = Random.Range(0, powerUps.Length);
            audiosource.clip = powerUps[Val];
            audiosource.Play();
        }
    }
    IEnumerator LevelUpSpecialSounds(float sec)
    {
        yield return new WaitForSeconds(sec);
        if (Constants.isSoundOn())
        {
            UnMute();
            print("Special sounds");
            int Val = Random.Range(0, LevelUpSounds.Length);
            audiosource.clip = LevelUpSounds[Val];
            audiosource.Play();
            // Waits the clip's full length before muting, so the level-up sound can finish.
            yield return new WaitForSeconds(audiosource.clip.length);
            Mute();
        }
    }
}
