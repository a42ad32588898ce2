// Stand-in of the Facebook sign-in and share service: signing in and posting always succeed.
using UnityEngine;

namespace Facebook.Unity
{
}

public class JFacebook : MonoBehaviour
{
	public static JFacebook instance;

	void Awake()
	{
		instance = this;
	}

	public void SignIn()
	{
		Debug.Log("Facebook: signed in");
		if (FindObjectOfType<MenuMonster>())
			FindObjectOfType<MenuMonster>().CallBackSignInFacebook();
	}

	public void PostMsg()
	{
		Debug.Log("Facebook: posted");
		if (FindObjectOfType<Menu>())
			FindObjectOfType<Menu>().CallByShare();
	}
}
