using UnityEngine;

public static class Constants    //sound and music mute unmute action
{
    /// <summary>
    /// 0, also the value when nothing is stored, means on. Any other value means off.
    /// </summary>
    public static bool isSoundOn()
    {
        if(PlayerPrefs.GetInt("sound",0)==0)return true;
        return false;
    }

    public static bool isMusicOn()
    {
        if (PlayerPrefs.GetInt("music", 0) == 0) return true;
        return false;
    }

    /// <summary>
    /// Pass 0 to turn it on and any other value to mute it.
    /// </summary>
    public static void setMusic(int val)
    {
        PlayerPrefs.SetInt("music",val);
    }

    public static void setSound(int val)
    {
        PlayerPrefs.SetInt("sound", val);
    }

    /// <summary>
    /// The game's own store page, where players rate it.
    /// </summary>
    public static string GetAppURI()
    {
        return "https://play.google.com/store/apps/details?id=com.gallevio.gunship.gunner.battlefield.google";
    }
}
