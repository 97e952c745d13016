/*
 * Handles store callbacks. Ad removal is saved under AddsBought and mirrored in the static
 * should_show_ads. Each coin pack adds its store.deals_prices entry to TotalCoins, then notifies
 * the main-menu camera or the in-game GUI, chosen by the scene index that OnLevelWasLoaded
 * recorded.
 */
using UnityEngine;

public class purchase_succeeded : MonoBehaviour {
	public static bool should_show_ads = false;
	int scene_no;

	// Use this for initialization
	void Awake () {
		// The default has to be written before it is read, so the order of these two calls
		// matters.
		set_ads_playerprefs();
		check_should_show_ads();
	}

	void Start () {
	}

	void OnLevelWasLoaded(int level) {
		scene_no = level;
	}

	public void ads_purchased_CB() {
		PlayerPrefs.SetInt("AddsBought", 1);
		should_show_ads = false;
	}
	
	public void coins1PurchaseSuccessCb() {
		set_coins_value(store.deals_prices[0]);
	}

	public void coins2PurchaseSuccessCb() {
		set_coins_value(store.deals_prices[1]);
	}

	public void coins3PurchaseSuccessCb() {
		set_coins_value(store.deals_prices[2]);
	}

	public void coins4PurchaseSuccessCb() {
		set_coins_value(store.deals_prices[3]);
	}


	public void set_coins_value(int value) {
		// A missing TotalCoins key reads as 0, so the first purchase starts from zero.
		int coins = PlayerPrefs.GetInt("TotalCoins");
		coins += value;
		PlayerPrefs.SetInt("TotalCoins", coins);
		// Scene indexes other than 0 and 1 update the saved total without telling any UI.
		switch (scene_no) {
		case 0: // main menu
			if (Camera.main != null) {
				Camera.main.SendMessage("coins_increased");
			} else
				print("Camera not found");
			break;
		case 1: // in-game
			// Without the ingamegui object, the coins are still saved but nothing is refreshed.
			if (GameObject.FindGameObjectWithTag("ingamegui") != null) {
				GameObject ingamegui = GameObject.FindGameObjectWithTag("ingamegui");
				ingamegui.SendMessage("coins_increased");
			}
			break;
		}
	}

	public void set_ads_playerprefs() {
		if (!PlayerPrefs.HasKey("AddsBought")) {
			PlayerPrefs.SetInt("AddsBought", 0);
		}
	}

	public void check_should_show_ads() {
		// Any value other than 1 means ads are still shown.
		if (PlayerPrefs.GetInt("AddsBought") == 1) {
			should_show_ads = false;
		} else {
			should_show_ads = true;
		}
	}

}
