/*
 * Drives the level selection screen. On start it works out how many levels can be played, then
 * marks each stage button as open or locked. Clicking a level stores that level on the
 * GameController and opens the store panel. Play then shows an ad and the loading panel, and loads
 * scene "1" after a short wait for the click sound. Back and Escape both return to mission
 * selection.
 */
using System.Collections;
using UnityEngine;

public class LevelUIController : MonoBehaviour
{
    public GameObject[] stagesArray;
    public GameObject loadingPanel;
    public GameObject StoreUI;
  

    /// <summary>
    /// Number of playable levels; levels are numbered from 1, so a level can be played while its
    /// number is at most this value.
    /// </summary>
    private int unlockedLevels = 1;

    void Start()
    {
        // A mission below the highest unlocked one counts as fully open, and the value 100 opens
        // every stage.
        if (Singleton<GameController>.Instance.SelectedMission < Singleton<GameController>.Instance.getUnlockedMissions())
        {
            unlockedLevels = 100;
        }
        else
        {
            unlockedLevels = Singleton<GameController>.Instance.getUnlockedLevels();
        }
        StartCoroutine(InstantiateStages());
        print("uk : Level Selection");

    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MissionSelection");
            Resources.UnloadUnusedAssets();
        }
    }

    IEnumerator InstantiateStages()
    {
        Debug.Log("unlocked stages " + unlockedLevels);


        for (int i = 0; i < stagesArray.Length; i++)
		{
            // Stage index i is level i + 1. Example: with 3 unlocked, indices 0 to 2 hide their
            // stage object and get a clickable parent button, and the rest show it and are
            // disabled.
            if (i < unlockedLevels)
            {

                stagesArray[i].SetActive(false);
                stagesArray[i].transform.parent.GetComponent<UnityEngine.UI.Button>().interactable = true;
            }
            else
            {
                stagesArray[i].SetActive(true);
                stagesArray[i].transform.parent.GetComponent<UnityEngine.UI.Button>().interactable = false;
            }
		}
        yield return new WaitForSeconds(0.2f);
    }


    public void LevelClicked(int lvlNumb)
    {
         Debug.Log(lvlNumb);
        Debug.Log("unlockedStages " + unlockedLevels);
        // Turns away clicks on locked levels even if their button is still interactable.
        if (lvlNumb > unlockedLevels)
        {
            return;
        }
        Singleton<GameController>.Instance.SelectedLevel = lvlNumb;
        startClicked();
    }

    public void startClicked()
    {
       
        StoreUI.SetActive(true);
    }

    public void Play()
    {
        AllAds.instance.HideBanner();
        AllAds.instance.ShowAdmobInterstetials();
        StartCoroutine(waitforSound(2));
        loadingPanel.SetActive(true);
    }

    /// <summary>
    /// The id picks the scene: 1 is mission selection, 2 is the game scene named "1", 3 is the main
    /// menu. The 0.08 second wait lets the click sound start before the load.
    /// </summary>
    IEnumerator waitforSound(int id)
    {
        if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }
        yield return new WaitForSeconds(0.08f);

        switch (id)
        {
            case 1:
                Application.LoadLevel("MissionSelection");
                Resources.UnloadUnusedAssets();
                break;
            case 2:
                Application.LoadLevel("1");
                Resources.UnloadUnusedAssets();
                break;
            case 3:
                Application.LoadLevel("MainMenu");
                Resources.UnloadUnusedAssets();
                break;
        }
    }

    public void BackClicked()
    {
        StartCoroutine(waitforSound(1));
    }
}
