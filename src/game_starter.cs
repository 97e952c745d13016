/*
 * Sets up a level before play starts. Awake picks the environment index from the selected mission
 * and level, falling back to 1 when the result is zero or past the end of env_array. OnEnable puts
 * the in-game GUI into mode -1 and freezes time the first time it runs. Start builds the
 * environment and its enemies. start_the_game later unfreezes time, shows the buttons, starts the
 * GUI's firing coroutine and disables this component.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;

public class game_starter : MonoBehaviour
{
private float native_width = 1280f;
private float native_height = 800f;
private string wholeText = "Eliminate AAA units\nThreat Analysis:\nAnti Aircraft Guns";
private const float WAIT_TIME = 0.01f;
private string typewriterText = string.Empty;
private bool is_game_started;
private int level_no;
private InGameGUI gui_script;
private bool flag_is_active;

public bool play_it_is;
public GUISkin skin;
public GameObject[] prefabs_enemy_objs; 
public GameObject[] env_array;
public Transform[] env_array_pos;
public Texture2D statement_bg;
public Rect statement_bgR;
public Rect state_labelR;
private float waitTimer;
public Rect typeWrighterR;
private int currentIndex;
private int counter;
private string[] mission_statements;


public Rect start_briefing_labelR;
public GUIStyle touch_to_start;
public Rect touch_to_startR;
public Rect mission_labelR;

public GameObject gui_btns;
	// Use this for initialization
	void Awake ()
	{
	// With play_it_is set, level selection is skipped and level_no stays 0, so Start builds
	// env_array[0].
	if(play_it_is)
	{
		return;
	}
	
	if(Singleton<GameController>.Instance.SelectedMission == 2) // for mission 2
	{
	// Mission 2's levels sit ten slots after mission 1's in env_array.
	level_no = Singleton<GameController>.Instance.SelectedLevel + GameController.LEVELS_PER_MISSION;
	}
	else{
	level_no =  Singleton<GameController>.Instance.SelectedLevel;
    }
	// Only the zero and out-of-range cases also write GameManager.level_no. For example, with 12
	// environments a computed index of 12 fails the length check and becomes 1.
	if(level_no == 0){
	level_no = 1; GameManager.level_no = level_no;}
	if(level_no >= env_array.Length) 
	{Debug.Log("level number is greater than what we have made"); level_no = 1;GameManager.level_no = level_no;}
	}
	void OnEnable()
	{
	gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
	gui_script.Mode = -1;
	if(!is_game_started)
	{
	is_game_started = true;
	// A time scale of 0 pauses physics and scaled waits until start_the_game restores 1.
	// is_game_started keeps a later re-enable from freezing time again.
	Time.timeScale = 0f;
	}
	}
	void Start () {
	if(env_array[level_no]!=null)
	{
	// The environment takes the pose at the same index in env_array_pos, so that array must be at
	// least as long as env_array.
	GameObject env = (GameObject)Instantiate(env_array[level_no],env_array_pos[level_no].position,env_array_pos[level_no].rotation);
	array_start_pos array_script = env.GetComponent<array_start_pos>();
	int spawn_index = 0;
	 // level_elements holds prefab indexes. spawn_index advances only for valid ones, so a bad entry
	 // uses no spawn point. For example, [0,5,1] with two prefabs puts prefab 0 at point 0 and
	 // prefab 1 at point 1.
	 foreach(int i in array_script.level_elements)
	 {
	 if( i >= 0 && i < prefabs_enemy_objs.Length )
	 {
	GameObject obj = Instantiate(prefabs_enemy_objs[i],array_script.array_enemy_pos[spawn_index].position,Quaternion.identity)as GameObject;
	if(i == 0)
	{
	// Only prefab 0 is sent its spawn point index.
	obj.SendMessage("my_spawn_id",spawn_index);
	}
	
	
	spawn_index++;
	
	}
	else
	{
	Debug.Log("see your input regarding generation of the enemies");
	}
	
	 }
	
	}
	
	  gui_script.Mode = -1;
	  		mission_statements = new string[21]{ "level zero is selected"," 1" ,
		" 2"," 3"," 4"," 5"," 6"," 7"," 8"," 9"," 10", " 11"," 12"," 13"," 14", " 15"," 16"," 17"," 18"," 19", " 20" };
	  flag_is_active = false;
    }
	// Update is called once per frame
	void Update ()
	{
	
	//ads
	     if (AllAds.instance.banner.IsOnScreen || AllAds.instance.banner.IsLoaded) {
            AllAds.instance.HideBanner ();
            Debug.Log ("Close banner in Update");
         }
         // flag_is_active makes the buttons hide only once, on the first Update.
         if(!flag_is_active)
         {
         flag_is_active = true;
         if(gui_btns!=null)
         {
         gui_btns.SetActive(false);}
        
         }
	}
	void OnGUI(){ 
	
	}
	
	public void start_the_game()
	{
	Time.timeScale = 1f;
	gui_script.Mode = 0;
	if(gui_btns!=null){
	gui_btns.SetActive(true);
}
	StartCoroutine(gui_script.permit_to_fire());
	// Disabling stops Update. Enabling again reruns OnEnable, which resets the GUI mode to -1
	// without pausing time.
	this.enabled = false;
	}
}
