/*
 * Runs when the level complete panel becomes active. It unlocks the next stage, shows the kill
 * counts and prizes, adds the earned cash to the saved coin total, and plays the level clear
 * music. Every soldier, heli or humvee is worth 10 coins. Three one-time gifts are given after
 * levels 3, 5 and 8: 1000 coins, a medipack and an airstrike. Each gift has its own PlayerPrefs
 * flag, uses the shared congratulations panel and plays a power-up sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteUI : BaseUI
{
    /// <summary>
    /// Filled from the GameManager statics in ShowScore; infantryDestroyed holds the humvee count.
    /// </summary>
    int soliderKilled = 0;
    int infantryDestroyed = 0;
    int HeliDestroyed = 0;
    int total_Cash = 0;

    public Text soliderKilledCount;
    public Text InfantryDestroyCount;
    public Text HeliDestroyCount;

    public Text soliderPrize;
    public Text infantryPrize;
    public Text HeliPrize;

    public Text TotalCashPrize;

    public Text CongratualtionsText;
    public GameObject congratulations_Panel;

    public AudioSource audioSource;
    public AudioClip audioClip;


    /// <summary>
    /// Runs every time the panel is enabled, so enabling it again unlocks, scores and adds coins
    /// again.
    /// </summary>
    void OnEnable()
    {
        Singleton<GameController>.Instance.UnlockNextStage();
        ShowScore();
        SoundController sc = FindObjectOfType<SoundController>();
        if (sc != null)
        {
            sc.PlayLevelClearMusic();
        }
    }

    public void ShowScore()
    {
        soliderKilled = GameManager.soldier_killed;
        HeliDestroyed = GameManager.heli_destroyed;
        infantryDestroyed = GameManager.humvee_destroyed;
        
        soliderKilledCount.text = soliderKilled.ToString();
        HeliDestroyCount.text = HeliDestroyed.ToString();
        InfantryDestroyCount.text = infantryDestroyed.ToString();

        print("soli" + soliderKilled + "heli" + HeliDestroyed + "infan" + infantryDestroyed);

        soliderPrize.text = ((soliderKilled) * 10) .ToString();
        HeliPrize.text = ((HeliDestroyed) * 10).ToString();
        infantryPrize.text = ((infantryDestroyed) * 10).ToString();

        // Example: 4 soldiers, 1 heli and 2 humvees give 40 + 10 + 20 = 70 coins.
        total_Cash = ((soliderKilled) * 10) + ((HeliDestroyed) * 10) + ((infantryDestroyed) * 10);
        TotalCashPrize.text = total_Cash.ToString();

        print("Total cash is :" + TotalCashPrize);

        // Coin functions......//
        int cash = PlayerPrefs.GetInt("TotalCoins");

        // GetInt returns 0 when TotalCoins has never been saved, so the first clear starts from
        // zero.
        cash += total_Cash;

        PlayerPrefs.SetInt("TotalCoins", cash);

        // The flag stays 0 until it is set here, so the 1000 coin gift is paid once, on clearing
        // level 3. The total is read back so it already includes this level's cash.
        if (PlayerPrefs.GetInt("gift_bonuscoins") == 0 && Singleton<GameController>.Instance.SelectedLevel == 3)
        {
            congratulations_Panel.SetActive(true);
            CongratualtionsText.text = "You Have Got 1000 Coins";
            PlayerPrefs.SetInt("gift_bonuscoins", 1);

            int nowcoin = PlayerPrefs.GetInt("TotalCoins");

            nowcoin += 1000;

            PlayerPrefs.SetInt("TotalCoins", nowcoin);
            PowerUpSound();
        }

        // The medipack and airstrike gifts use the same one-time flag pattern, each tied to a
        // single level.
        if (PlayerPrefs.GetInt("gift_medipack") == 0 && Singleton<GameController>.Instance.SelectedLevel == 5)
        {
            congratulations_Panel.SetActive(true);
            CongratualtionsText.text = "You Have Got MediPack. Use It CareFully...!!!";
            Singleton<GameController>.Instance.storeManager.GiveMediPack(1);
            PlayerPrefs.SetInt("gift_medipack", 1);
            PowerUpSound();
        }


        if (PlayerPrefs.GetInt("gift_airstrike") == 0 && Singleton<GameController>.Instance.SelectedLevel == 8)
        {
            congratulations_Panel.SetActive(true);
            CongratualtionsText.text = "You Have Got 1 AirStrike....!!!";
            Singleton<GameController>.Instance.storeManager.GiveAirStrike(1);
            PlayerPrefs.SetInt("gift_airstrike", 1);
            PowerUpSound();
        }



    }

    /// <summary>
    /// Plays the power-up voice only if a HeliVoiceController is in the scene.
    /// </summary>
    public void PowerUpSound()
    {
        HeliVoiceController voices = GameObject.FindObjectOfType<HeliVoiceController>();
        if (voices != null)
        {
            voices.PowerUpSound();
        }
    }

    /// <summary>
    /// Loads level selection directly, without the ad or the time scale reset that UIClicks does.
    /// </summary>
    public void Next()
    {
        Application.LoadLevel("LevelSelection");
    }

}
