/*
 * Handles button clicks for the panels that derive from it, such as the level complete and level
 * failed screens. Each click first plays a button sound if the GameController has a sound
 * controller, then the action string picks what happens. Replay and Next reload the current scene,
 * Menu loads the main menu, Resume hides the panel and restores the voices, and Store opens the
 * store panel.
 */
using UnityEngine;

public class BaseUI : MonoBehaviour {

    void Start()
    {
       
    }

    /// <summary>
    /// Called with the button's action text; a string that matches no case only plays the click
    /// sound.
    /// </summary>
    public void UIClicks(string action)
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.PlayButtonClick();
        }
        switch (action)
        {
            case "Replay":
                AllAds.instance.ShowAdmobInterstetials();
                // Time scale goes back to 1 before the reload because Unity keeps timeScale across
                // scene loads.
                Time.timeScale = 1.0f;
                Application.LoadLevel(Application.loadedLevel);
                break;

            case "Menu":
                Application.LoadLevel("MainMenu");
                AllAds.instance.ShowAdmobInterstetials();
                Time.timeScale = 1.0f;
                break;

            case "Resume":
                // Hiding the panel and setting time scale to 1 resumes play; the voices are
                // unmuted only if a HeliVoiceController is in the scene.
                gameObject.SetActive(false);
                Time.timeScale = 1.0f;

                HeliVoiceController voices = GameObject.FindObjectOfType<HeliVoiceController>();
                if (voices != null)
                {
                    voices.UnMute();
                }
                break;

            case "Next":
                AllAds.instance.ShowAdmobInterstetials();
                Time.timeScale = 1.0f;
                Application.LoadLevel(Application.loadedLevel);
                break;

            case "Store":

                AllAds.instance.ShowHeyzAppInterstetials();

                // The store is shown before this panel is turned off, using whichever UIController
                // is found at the moment of the click.
                ShowStore();
                gameObject.SetActive(false);
                break;
        }
    }

    void ShowStore()
    {
        UIController uiController = GameObject.FindObjectOfType<UIController>();
        uiController.Show_Store();
        
    }

}
