/*
 * Shows Unity Ads rewarded videos and passes a finished rewarded view to whichever scene
 * controller is present. GiveRewards and ShowAds share the isRewarded flag, which decides whether
 * a Finished result pays out through GiveSomeReward. When no Unity ad is ready, ShowAds hands off
 * to JAdController after a short random delay. instance is set in Start, so it stays null for
 * callers that run before then.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class JUnityAds : MonoBehaviour{

	public static JUnityAds instance;

	bool isRewarded;
	string zoneId = "rewardedVideo";
	public int rewardQty = 250;

	string gameId = string.Empty;

	void Start() {
		instance = this;
	}

//Unity Ads
//------------------------------------------------------------------------------ 

	public bool isReadyAds()
	{
		return Advertisement.IsReady();
	}

	public void GiveRewards()
	{
		isRewarded = true;

		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResults;
		Advertisement.Show(zoneId, options);

		if (!Advertisement.IsReady())
		{
			GetComponent<JNotificationNative>().ToastMsg("Rewarded Video Unavailable");
		}
	}

	public void ShowAds()
	{
		isRewarded = false;

		if(Advertisement.IsReady())
		{
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResults;
			Advertisement.Show(zoneId, options);
		}
		else
		{
			// Waits a random 0 to 0.45 seconds, then asks JAdController to show an ad for
			// "levelpas"; with no JAdController in the scene, nothing is shown.
			StartCoroutine(ShowAd("levelpas", 0f, 0.45f));
		}
	}

	IEnumerator ShowAd(string at, float minDelay, float maxDelay)
	{
		yield return new WaitForSeconds(Random.Range(minDelay, maxDelay));
		
		if(FindObjectOfType<JAdController>())
			FindObjectOfType<JAdController>().ShowAd(at);
	}

	void HandleShowResults(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			GiveSomeReward();	
		break;
		// Skipped and Failed results give no reward.
		case ShowResult.Skipped:

		break;
		case ShowResult.Failed:
		break;
		}
	}

	void GiveSomeReward()
	{
		// Only a finished video started through GiveRewards pays out; GameManager takes priority
		// over MenuMonster, and MenuMonster over Menu.
		if(isRewarded)
		{
			if(FindObjectOfType<GameManager>())
				FindObjectOfType<GameManager>().CallBackVideo();	
			else if(FindObjectOfType<MenuMonster>())
				FindObjectOfType<MenuMonster>().OnCallBackVideo();
			else if(FindObjectOfType<Menu>())
				FindObjectOfType<Menu>().CallByVideo();
		}
	}
}
