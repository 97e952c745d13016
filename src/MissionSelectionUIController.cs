/*
 * Shows the mission grid and sends the player on to level selection. Awake locks or unlocks each
 * button by comparing its index with the unlocked count from GameController. A valid click stores
 * the chosen mission on GameController, plays a click and loads a scene after a 0.05 second delay.
 * Escape returns to MainMenu at once, without the click.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissionSelectionUIController : MonoBehaviour
{
	public GameObject[] missionsArray;
	public AudioClip clickClip;
	void Awake()
	{
	
		int unlockedMissions = Singleton<GameController>.Instance.getUnlockedMissions();
		// Index i is unlocked when i < unlockedMissions: with 3 unlocked, indexes 0 to 2 hide
		// their lock overlay and enable the parent Button, and the rest do the opposite. Each
		// element needs a Button on its parent.
		for(int i=0;i<missionsArray.Length;i++)
		{
			
			if(i<unlockedMissions)
			{
				missionsArray[i].SetActive(false);
				missionsArray[i].transform.parent.GetComponent<Button>().interactable = true;
			}
			else
			{
				missionsArray[i].SetActive(true);
				missionsArray[i].transform.parent.GetComponent<Button>().interactable = false;
			}
		}

		print ("uk : Mission Selection");

	}
	
	
	private IEnumerator waitforSound(int id)
	{

		if (Constants.isSoundOn () && Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.PlayButtonClick();
		}

		yield return new WaitForSeconds(0.05f);
		// Id 1 loads Store, 2 LevelSelection and 3 MainMenu, each followed by freeing unused
		// assets.
		switch(id)
		{
		case 1:
			Application.LoadLevel("Store");
			Resources.UnloadUnusedAssets();
			break;
			
		case 2:
			Application.LoadLevel("LevelSelection");
			Resources.UnloadUnusedAssets();
			break;
			
		case 3:
			Application.LoadLevel("MainMenu");
			Resources.UnloadUnusedAssets();
			break;
		}
		
		
	}

	public void homePressed()
	{
		StartCoroutine(waitforSound(3));
	}
	
	public void MissionClicked(int missionNumber)
	{
		// Numbers above the unlocked count are ignored: with 3 unlocked, mission 3 is accepted and
		// 4 returns here.
		if(missionNumber > Singleton<GameController>.Instance.getUnlockedMissions())
		{
			return;
		}

		Singleton<GameController>.Instance.SelectedMission = missionNumber;
		StartCoroutine(waitforSound(2));
	}
	
	
	
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
				Application.LoadLevel("MainMenu");
				Resources.UnloadUnusedAssets();
		}

	}
}
