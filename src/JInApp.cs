using UnityEngine;

/// <summary>
/// Holds a static handle to the most recently awakened instance and maps store slot numbers 1 to 4
/// to product ids.
/// </summary>
public class JInApp : MonoBehaviour {

	public static JInApp instance;

	public JInApp() {}

	void Awake()
	{
		instance = this;

		GameBillingManagerExample.init();
	}

	public void PurchaseItem(int no)
	{
		switch(no)
		{
		case 1:
			GameBillingManagerExample.purchase("noadspack");
		break;
		case 2:
			GameBillingManagerExample.purchase("unlockalltiger");
		break;
		case 3:
			GameBillingManagerExample.purchase("getcoinpacka");
		break;
		case 4:
			GameBillingManagerExample.purchase("getcoinpackb");
		break;
		}
	}

	/// <summary>
	/// Every product number, coin packs included, calls NoAdsPurchasedSucc; numbers outside 1 to 4
	/// do nothing. With a Menu in the scene, 2 also unlocks all vehicles and 3 and 4 add coins.
	/// </summary>
	public void OnCallBackPurchased(int ItemNo)
	{
		switch(ItemNo)
		{
		case 1:
			// Skipped when no ad controller exists yet, so the purchase still completes without
			// it.
			if(JAdController.instance)
				JAdController.instance.NoAdsPurchasedSucc();
		break;
		case 2:
			if(JAdController.instance)
				JAdController.instance.NoAdsPurchasedSucc();
			if(FindObjectOfType<Menu>())
				FindObjectOfType<Menu>().CallBackUnlockAllVehiclePurchased();
		break;
		case 3:
			if(JAdController.instance)
				JAdController.instance.NoAdsPurchasedSucc();
			if(FindObjectOfType<Menu>())
				FindObjectOfType<Menu>().CallBackPurchasedCoins();
		break;
		case 4:
			if(JAdController.instance)
				JAdController.instance.NoAdsPurchasedSucc();
			if(FindObjectOfType<Menu>())
				FindObjectOfType<Menu>().CallBackPurchasedCoins();
		break;
		}		
	}
}
