// Stand-in of the ad network controller: says which ad it would show; after the no-ads purchase
// it shows none.
using UnityEngine;

public class JAdController : MonoBehaviour
{
	public static JAdController instance;

	void Awake()
	{
		instance = this;
	}

	bool AdsRemoved()
	{
		return PlayerPrefs.GetInt("NoAds") == 1;
	}

	public void ShowAd(string placement)
	{
		if (!AdsRemoved())
			Debug.Log("Ads: interstitial " + placement);
	}

	public void ShowBanner()
	{
		if (!AdsRemoved())
			Debug.Log("Ads: banner shown");
	}

	public void HideBanner()
	{
		Debug.Log("Ads: banner hidden");
	}

	public void ShowGPlus()
	{
		Debug.Log("Ads: G+ button shown");
	}

	public void HideGPlus()
	{
		Debug.Log("Ads: G+ button hidden");
	}

	public void ChangePositionToDefaultGplus()
	{
		Debug.Log("Ads: G+ button at its default place");
	}

	public void NoAdsPurchasedSucc()
	{
		PlayerPrefs.SetInt("NoAds", 1);
		Debug.Log("Ads: removed");
	}
}
