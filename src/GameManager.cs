/*
 * Tracks the outcome of one level. Awake turns the chosen mission and level into a global level
 * index and reads that level's humvee and heli counts from the enemy_spawner. Start resets the
 * static kill counters. After waves_completed is set elsewhere, Update checks every sixth frame
 * for a win, which needs no tagged soldiers left and enough helis down, and ends the game through
 * call_game_end. player_dead handles a loss, running a 10-second camera sequence before
 * WaitForAnim reports the failure. The static fields are shared with other scripts:
 * heli_controller increments heli_destroyed and player_start reads level_no.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Read by player_start to index its start transforms, so it must be set before that read.
    /// </summary>
    public static int level_no = 0;
    public static int humvee_destroyed = 0;
    public static int heli_destroyed = 0;
    public static int soldier_killed = 0;
    public static bool waves_completed;
    private int counter = 0;
    public static bool Check_Killed = false;
    private bool is_game_end = false;
    private int max_humvee;
    private int max_heli;
    bool game_end_called = false;

    [HideInInspector]
    public bool is_game_status;
    public GameObject AnimCamera;
    public HeliAddForce heliAddForce;
    public GameObject Player;
    public GameObject Buttons;
    public InGameGUI inGameGui;
    public GameObject HeliExteriorPart;
    public UIController uiController;
    LevelCompleteUI levelCompleteUI;

    public AudioSource audioSource;
    public AudioClip audioclip;

    void Awake()
    {
        inGameGui = GetComponent<InGameGUI>();
        levelCompleteUI = FindObjectOfType<LevelCompleteUI>();
        if (Singleton<GameController>.Instance.SelectedMission == 2)// для второй миссии
        {
        	// Second-mission levels are offset by LEVELS_PER_MISSION, so their indexes sit after
        	// the first mission's in the spawner arrays.
        	level_no = Singleton<GameController>.Instance.SelectedLevel + GameController.LEVELS_PER_MISSION; // 1 - 10 уровней для перовй миссии, 11 - 20 для второй
        }
        else// для первой миссии
        {
            level_no = Singleton<GameController>.Instance.SelectedLevel;
        }
        enemy_spawner spawner_script = GameObject.FindGameObjectWithTag("enemy_spawner").GetComponent<enemy_spawner>();
        // Both spawner arrays need an entry at every level index, or this throws.
        max_humvee = spawner_script.number_of_humvees[level_no];
        max_heli = spawner_script.number_of_helis[level_no];
    }

    // Use this for initialization
    void Start()
    {
        // Static fields keep their values across scene loads, so each level starts by zeroing
        // them.
        humvee_destroyed = 0;
        heli_destroyed = 0;
        soldier_killed = 0;
        waves_completed = false;
        is_game_end = false;
        Debug.Log("Gamemanager " + level_no);

        Check_Killed = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (is_game_end)
        {

            return;
        }
        // Nothing is checked until the waves are reported finished.
        if (!waves_completed || is_game_end)
        {
            return;
        }
        counter += 1;
        // Searching by tag only every sixth frame keeps the cost of FindGameObjectsWithTag down.
        if (counter >= 6)
        {
            counter = 0;
            GameObject[] soldiers = GameObject.FindGameObjectsWithTag("enemy_soldier");

			// A win needs both conditions: no object still tagged enemy_soldier, and
			// heli_destroyed at or above this level's heli count.
			if (soldiers.Length <= 0 && heli_destroyed >= max_heli)
			{
				is_game_end = true;
                is_game_status = true;
				Debug.Log("user has won the game");
				call_game_end();
			}
        }
    }

    public void call_game_end()
    {
        // The flag makes the win UI and music run once, even if this is called again.
        if (!game_end_called)
        {
            game_end_called = true;
            //winning ui should appear
            if (uiController != null)
            {
                uiController.LevelUp();
            }

            SoundController soundController = FindObjectOfType<SoundController>();
            if (soundController != null)
                soundController.PlayLevelClearMusic();
        }
    }

    public void player_dead() // проигрыш
    {
        // Включаем анимационную камеру
        AnimCamera.SetActive(true);
        // The animation camera starts from the player's current position.
        AnimCamera.transform.position = Player.transform.position;
        HeliExteriorPart.SetActive(false);
	inGameGui.enabled = false;
	Buttons.SetActive(false);

        // The failure UI is delayed until this 10-second wait ends.
        StartCoroutine(WaitForAnim(10f));
        SoundController soundController = FindObjectOfType<SoundController>();
        if (soundController != null)
            soundController.PlayLevelFailMusic();
    }

    IEnumerator WaitForAnim(float sec)
    {
        yield return new WaitForSeconds(sec);
        // The GUI comes back, the status is marked as lost, and Check_Killed is raised before
        // LevelFail is shown.
        inGameGui.enabled = true;
        is_game_status = false;
		Check_Killed = true;
		uiController.LevelFail();
    }
    public void StopVoices() // убирает звук голоса из штаба, при проигрыше
    {
        HeliVoiceController controller = FindObjectOfType<HeliVoiceController>();
        // Nothing happens if no HeliVoiceController is in the scene.
        if (controller != null)
        {
            controller.LevelUp();
            print("sound must play");
        }
    }
}
