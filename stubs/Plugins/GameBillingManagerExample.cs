// Stand-in of the store's billing service: every purchase answers unpaid. Only a test's own call
// may set testPays, and then the purchase reports its slot to JInApp.
using UnityEngine;

public static class GameBillingManagerExample
{
	/// <summary>Set only by a test's own call.</summary>
	public static bool testPays;
	static readonly string[] products = { null, "noadspack", "unlockalltiger", "getcoinpacka", "getcoinpackb" };

	public static void init()
	{
		Debug.Log("Billing: ready");
	}

	public static void purchase(string productId)
	{
		if (!testPays)
		{
			Debug.Log("Billing: " + productId + " not paid");
			return;
		}
		Debug.Log("Billing: " + productId + " paid");
		JInApp.instance.OnCallBackPurchased(System.Array.IndexOf(products, productId));
	}
}
