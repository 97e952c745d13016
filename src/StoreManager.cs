using UnityEngine;

/// <summary>
/// The player's bought items, kept in PlayerPrefs. Give adds its argument, so a negative one spends.
/// </summary>
public class StoreManager
{
	/// <summary>
	/// Armour points of each pack, 100 + 20 per slot as player_damage_controller counts them.
	/// </summary>
	public int[] armourPackItemCount = new int[] { 100, 120, 140 };

	public int GetMissileCount()
	{
		return PlayerPrefs.GetInt("store_missiles", 0);
	}

	public void GiveMissile(int count)
	{
		PlayerPrefs.SetInt("store_missiles", GetMissileCount() + count);
	}

	public int GetAirStrikeCount()
	{
		return PlayerPrefs.GetInt("store_airstrikes", 0);
	}

	public void GiveAirStrike(int count)
	{
		PlayerPrefs.SetInt("store_airstrikes", GetAirStrikeCount() + count);
	}

	public int GetMediPackCount()
	{
		return PlayerPrefs.GetInt("store_medipacks", 0);
	}

	public void GiveMediPack(int count)
	{
		PlayerPrefs.SetInt("store_medipacks", GetMediPackCount() + count);
	}

	/// <summary>
	/// The slot of the selected armour pack, or -1 for none.
	/// </summary>
	public int GetSelectedArmour()
	{
		return PlayerPrefs.GetInt("armour_selected", -1);
	}

	public void SetSelectedArmour(int slot)
	{
		PlayerPrefs.SetInt("armour_selected", slot);
	}
}
