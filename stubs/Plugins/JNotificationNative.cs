// Stand-in of the native toast plug-in: prints the toast.
using UnityEngine;

public class JNotificationNative : MonoBehaviour
{
	public static JNotificationNative instance;

	void Awake()
	{
		instance = this;
	}

	public void ToastMsg(string text)
	{
		Debug.Log("Toast: " + text);
	}
}
