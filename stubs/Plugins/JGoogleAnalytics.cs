// Stand-in of the analytics tracker: prints what it would send.
using UnityEngine;

public class JGoogleAnalytics : MonoBehaviour
{
	public void SendView(string view)
	{
		Debug.Log("Analytics: view " + view);
	}

	public void SetKey(string key, string value)
	{
		Debug.Log("Analytics: " + key + " = " + value);
	}

	public void SendEvent(string category, string action, string label)
	{
		Debug.Log("Analytics: event " + category + " " + action + " " + label);
	}
}
