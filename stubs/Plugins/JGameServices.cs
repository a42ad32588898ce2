// Stand-in of the Google Play games sign-in service: signing in always succeeds, and the
// leaderboard and achievements are only announced.
using UnityEngine;

public class JGameServices : MonoBehaviour
{
	public static JGameServices instance;
	bool signedIn;

	void Awake()
	{
		instance = this;
	}

	public void SignIn()
	{
		signedIn = true;
		Debug.Log("Google: signed in");
		if (FindObjectOfType<MenuMonster>())
			FindObjectOfType<MenuMonster>().CallBackSignInGoogle();
	}

	public void SignOut()
	{
		signedIn = false;
		Debug.Log("Google: signed out");
	}

	public bool isAlreadyConnected()
	{
		return signedIn;
	}

	public void showLeaderBoard()
	{
		Debug.Log("Google: leaderboard shown");
	}

	public void showAchievementsUI()
	{
		Debug.Log("Google: achievements shown");
	}
}
