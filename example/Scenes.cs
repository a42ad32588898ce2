// The scenes, built in code as the Unity player would load them from its scene files: "Menu"
// (with the chosen menu script) and "InGame", and the "Services" object kept across scenes.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
	/// <summary>
	/// Register sets this, and BuildMenu reads it each time "Menu" is built, so Register must run
	/// before the first LoadScene of "Menu".
	/// </summary>
	static Type menuType;

	/// <summary>Panels and pop-ups that the scripts show later.</summary>
	static readonly HashSet<string> hiddenAtStart = new HashSet<string> {
		"unLockPanel", "loadPanel", "succUnlockLevelPanelByVideo", "succUnlockLevelPanelByShare", "succ200CoinsPanelByVideo",
		"succ200CoinsPanelByShare", "ExitPage", "noCoinsPanel", "vehicleUnlockPanel", "onPurchaseInAppCoinsPanel",
		"onPurchaseInAppUlockVehPanel", "FeedBackUsTxt_Exit", "tapToPlay", "fade_Settings", "fade_Store", "exitPage",
		"loadingObj", "page_fadeObj" };

	/// <summary>Off-screen places the menus' tweens slide in from.</summary>
	static readonly Dictionary<string, Vector3> startPlaces = new Dictionary<string, Vector3> {
		{ "title", new Vector3(739, 0, 0) }, { "bottomPanel", new Vector3(0, -200, 0) }, { "topPane", new Vector3(0, 366, 0) },
		{ "SettingObj", new Vector3(-800, 0, 0) }, { "backButton", new Vector3(0, -100, 0) }, { "topTaps", new Vector3(0, 100, 0) },
		{ "bottomStorePanel", new Vector3(0, -100, 0) }, { "nextVehicle", new Vector3(820, 0, 0) }, { "backVehicle", new Vector3(-1448, 0, 0) },
		{ "nextLevelSel", new Vector3(820, 0, 0) }, { "backLevelSel", new Vector3(-1448, 0, 0) }, { "backButtonSel", new Vector3(0, -200, 0) },
		{ "stepDown", new Vector3(0, -200, 0) }, { "bottomPanel_Menu", new Vector3(0, -258, 0) }, { "currencyPanel", new Vector3(0, 280, 0) },
		{ "backBtn", new Vector3(0, 280, 0) }, { "bottomPanel_Store", new Vector3(0, -250, 0) }, { "bottomPanel_LS", new Vector3(0, -258, 0) },
		{ "scrollview_LS", new Vector3(3109, 0, 0) }, { "next_PS", new Vector3(258, 0, 0) }, { "pre_PS", new Vector3(-258, 0, 0) },
		{ "playT_PS", new Vector3(0, -258, 0) }, { "playerCam", new Vector3(-493.23f, -46.8f, -12.16f) } };

	public static void Register(Type menu)
	{
		menuType = menu;
		// This only stores the builders by name; Host.LoadScene runs them, and registering again
		// replaces the earlier builder.
		Host.AddScene("Menu", BuildMenu);
		Host.AddScene("InGame", BuildInGame);
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject obj = new GameObject(name);
		// Setting parent keeps the world position, so a new child of a parent at world (0, -200,
		// 0) ends with localPosition (0, 200, 0) unless it is moved afterwards.
		obj.SetActive(active);
		if (parent != null)
			obj.transform.parent = parent.transform;
		return obj;
	}

	static void MakeServices()
	{
		// Services is kept by DontDestroyOnLoad and LoadScene spares kept objects, so a rebuilt
		// scene finds the existing object here and adds no second set of service components.
		if (GameObject.Find("Services"))
			return;
		GameObject services = Make("Services");
		services.AddComponent<JUnityAds>();
		services.AddComponent<JNotificationNative>();
		services.AddComponent<JInApp>();
		services.AddComponent<JAdController>();
		services.AddComponent<JAdsHandler>();
		services.AddComponent<JGameServices>();
		services.AddComponent<JFacebook>();
		Object.DontDestroyOnLoad(services);
	}

	static void MakeCamera()
	{
		GameObject camera = Make("Main Camera");
		// The tag is what lets Camera.main find this camera.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
	}

	static Component Add(GameObject obj, Type type)
	{
		// AddComponent<T> is called through reflection because the component type is known only at
		// run time.
		return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(obj, null);
	}

	/// <summary>
	/// Fills the script's empty public fields with child objects named after the field: a GameObject
	/// carries an Animator, a component field gets that component, a Sprite field a Sprite.
	/// </summary>
	static void Fill(Component script)
	{
		// DeclaredOnly leaves inherited fields unfilled; a field that already holds a value is
		// skipped, and value-type fields such as ints box to non-null, so they are skipped too.
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
		{
			if (field.GetValue(script) != null)
				continue;
			// The sprite takes the field's name, which Describe then prints after sprite=.
			if (field.FieldType == typeof(Sprite))
				field.SetValue(script, new Sprite { name = field.Name });
			else if (field.FieldType == typeof(GameObject))
				field.SetValue(script, Part(field.Name, typeof(Animator), script.gameObject).gameObject);
			else if (field.FieldType == typeof(GameObject[]))
			{
				// Array parts are named after the field plus an index: "stars" gives stars0 to
				// stars3, and any other name gives six, such as Levelsets0 to Levelsets5.
				GameObject[] parts = new GameObject[field.Name == "stars" ? 4 : 6];
				for (int i = 0; i < parts.Length; i++)
					parts[i] = Part(field.Name + i, typeof(Animator), script.gameObject).gameObject;
				field.SetValue(script, parts);
			}
			else if (typeof(Component).IsAssignableFrom(field.FieldType))
				field.SetValue(script, Part(field.Name, field.FieldType, script.gameObject));
		}
	}

	static Component Part(string name, Type type, GameObject parent)
	{
		// Names in hiddenAtStart start inactive; names in startPlaces get their off-screen
		// localPosition after parenting, which overrides the position Make kept.
		GameObject part = Make(name, parent, !hiddenAtStart.Contains(name));
		if (startPlaces.TryGetValue(name, out Vector3 place))
			part.transform.localPosition = place;
		return Add(part, type);
	}

	static void BuildMenu()
	{
		MakeServices();
		MakeCamera();
		// The menu object stays inactive until its fields and level buttons exist, and is switched
		// on further down.
		GameObject menuObj = Make(menuType.Name, null, false);
		Component menu = Add(menuObj, menuType);
		Fill(menu);
		// The garage camera's view, as the scene file sets it.
		if (menu is Menu garageMenu)
			garageMenu.garageCam.transform.localEulerAngles = new Vector3(15, 200, 0);
		for (int levelNo = 1; levelNo <= 16; levelNo++)
		{
			// Menu groups the 16 levels four to a set: (levelNo + 3) / 4 gives 1 for levels 1 to 4
			// and 2 for level 7, so Levelsets slots 0 and 5 get no buttons; MenuMonster puts all
			// of them under contentScorller.
			GameObject parent = menu is Menu garage ? garage.Levelsets[(levelNo + 3) / 4] : ((MenuMonster)menu).contentScorller.gameObject;
			LevelButtons button = Make("Level" + levelNo, parent).AddComponent<LevelButtons>();
			button.levelNo = levelNo;
			// Fill runs after levelNo is set, and each button's own parts are made under that
			// button.
			Fill(button);
		}
		menuObj.SetActive(true);
		foreach (Type switchType in new[] { typeof(MusicOnOff), typeof(SoundOnOff) })
		{
			// Each switch gets its Image before its script and is activated only after Fill.
			GameObject switchObj = Make(switchType.Name, null, false);
			switchObj.AddComponent<Image>();
			Fill(Add(switchObj, switchType));
			switchObj.SetActive(true);
		}
	}

	static void BuildInGame()
	{
		MakeServices();
		MakeCamera();
		GameObject managerObj = Make("GameManager", null, false);
		GameManager manager = managerObj.AddComponent<GameManager>();
		// Seventeen slots let the index equal the level number, 1 to 16; slot 0 stays null, and
		// GameManager.Start begins its loop at 1.
		manager._levels = new GameObject[17];
		for (int levelNo = 1; levelNo <= 16; levelNo++)
		{
			GameObject level = manager._levels[levelNo] = Make("Level" + levelNo, managerObj);
			foreach (string part in new[] { "Front", "Back" })
			{
				GameObject spot = Make("Park" + part, level);
				spot.AddComponent<Collider>();
				ParkingController parking = spot.AddComponent<ParkingController>();
				// message "Front" or "Back" is the key OnParkGear looks for on each active
				// ParkingController, and colliderName matches the FrontCollider and BackCollider
				// children that each vehicle gets below.
				parking.colliderName = part + "Collider";
				parking.message = part;
			}
			GameObject obstacle = Make("Obstacle", level);
			obstacle.tag = "Obstacle";
			obstacle.AddComponent<Collider>();
		}
		manager._vehicles = new GameObject[6];
		manager._vehicleDestructors = new GameObject[6];
		for (int vehicleNo = 1; vehicleNo <= 5; vehicleNo++)
		{
			// Vehicles and wrecks are prefabs outside the scene, so the components added here sit
			// on the prefab, and GameManager.Start instantiates only the chosen vehicle.
			GameObject vehicle = manager._vehicles[vehicleNo] = Host.Prefab("Vehicle" + vehicleNo);
			// At speed 5 with 0.02 s frames, vehicleController moves the vehicle 0.1 units along z
			// per frame while gearisIn is 1.
			vehicle.AddComponent<vehicleController>().speed = 5f;
			vehicle.AddComponent<HitDetector>();
			vehicle.AddComponent<Collider>();
			Make("FrontCollider", vehicle).AddComponent<Collider>();
			Make("BackCollider", vehicle).AddComponent<Collider>();
			manager._vehicleDestructors[vehicleNo] = Host.Prefab("Wreck" + vehicleNo);
		}
		// Both panels start hidden until OnParkGear or LevelFailedByCrash shows one of them.
		manager.levelCompletePanel = Make("levelCompletePanel", managerObj, false);
		manager.levelFailedPanel = Make("levelFailedPanel", managerObj, false);
		managerObj.SetActive(true);

		GameObject gearObj = Make("GearManager", null, false);
		GearManager gear = gearObj.AddComponent<GearManager>();
		gear.gearObj = Make("gearObj", gearObj);
		gear.pointR = Make("pointR", gearObj);
		gear.pointR.transform.localPosition = new Vector3(0, 100, 0);
		gear.pointBtw = Make("pointBtw", gearObj);
		gear.pointBtw.transform.localPosition = new Vector3(0, 50, 0);
		gear.pointD = Make("pointD", gearObj);
		gear.pointP = Make("pointP", gearObj);
		gear.pointP.transform.localPosition = new Vector3(0, -100, 0);
		gearObj.SetActive(true);

		GameObject camObj = Make("cam");
		cam vehicleCam = camObj.AddComponent<cam>();
		vehicleCam.driveCam = Make("driveCam", camObj);
		vehicleCam.reviewCam = Make("reviewCam", camObj);
		Make("PathCamera").AddComponent<PathCamera>();
		GameObject hammer = Make("Hammer");
		hammer.AddComponent<Collider>();
		hammer.AddComponent<OnHammerHit>();
	}
}
