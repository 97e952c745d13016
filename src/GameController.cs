using UnityEngine;

/// <summary>
/// Holds what the player picked and the progress through the missions, kept in PlayerPrefs. A new
/// player has mission 1 and its level 1.
/// </summary>
public class GameController : Singleton<GameController>
{
	public const int LEVELS_PER_MISSION = 10;
	public const int MISSIONS = 2;

	public int SelectedMission;
	public int SelectedLevel;
	public SoundController soundController;
	public StoreManager storeManager = new StoreManager();

	public int getUnlockedMissions()
	{
		return PlayerPrefs.GetInt("unlocked_missions", 1);
	}

	/// <summary>
	/// The unlocked levels of the newest unlocked mission.
	/// </summary>
	public int getUnlockedLevels()
	{
		return PlayerPrefs.GetInt("unlocked_levels", 1);
	}

	/// <summary>
	/// Finishing the newest level opens the next one, and after the last level of a mission the next
	/// mission at its level 1. Replaying an older level unlocks nothing.
	/// </summary>
	public void UnlockNextStage()
	{
		if (SelectedMission != getUnlockedMissions() || SelectedLevel != getUnlockedLevels())
		{
			return;
		}
		if (SelectedLevel < LEVELS_PER_MISSION)
		{
			PlayerPrefs.SetInt("unlocked_levels", SelectedLevel + 1);
		}
		else if (SelectedMission < MISSIONS)
		{
			PlayerPrefs.SetInt("unlocked_missions", SelectedMission + 1);
			PlayerPrefs.SetInt("unlocked_levels", 1);
		}
	}
}
