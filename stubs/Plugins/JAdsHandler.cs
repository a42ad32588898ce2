// Stand-in of the cross-promotion ad handler: says which page it would show.
using UnityEngine;

public class JAdsHandler : MonoBehaviour
{
	public static JAdsHandler instance;

	void Awake()
	{
		instance = this;
	}

	public void ShowExitPage()
	{
		Debug.Log("AdsHandler: exit page ad shown");
	}

	public void HideAll()
	{
		Debug.Log("AdsHandler: all hidden");
	}

	public void ShowMoreGame()
	{
		Debug.Log("AdsHandler: more games shown");
	}

	public void ShowCBigAds()
	{
		Debug.Log("AdsHandler: big ad shown");
	}
}
