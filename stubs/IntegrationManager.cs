// Stand-in for an ad-mediation kit's IntegrationManager: no network is reached, so showing an ad
// writes a line naming the ad and the network. No reward is given.
using UnityEngine;

public class IntegrationManager
{
	static IntegrationManager instance;

	public static IntegrationManager Instance
	{
		get
		{
			if (instance == null) instance = new IntegrationManager();
			return instance;
		}
	}

	public void ShowStaticAd(string network)
	{
		Debug.Log("Mediation: static ad shown (" + network + ")");
	}

	public void ShowRewardedVideoAds(string network)
	{
		Debug.Log("Mediation: rewarded video shown (" + network + ")");
	}
}
