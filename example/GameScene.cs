using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part: builds the main scene and room prefabs from the game's real classes, the way Unity
/// would load them from the scene and prefab files, and plays them as a player would.
/// </summary>
public static class GameScene
{
	public static GameManager Manager { get; private set; }

	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>A tk2d UI item with its collider; the named methods are sent to target's scripts (default: the object itself).</summary>
	public static tk2dUIItem Button(GameObject go, string onClick = null, string onDown = null, string onRelease = null, GameObject target = null, bool colliderOn = true)
	{
		go.AddComponent<Collider>().enabled = colliderOn;
		var item = go.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = target ?? go;
		item.SendMessageOnClickMethodName = onClick;
		item.SendMessageOnDownMethodName = onDown;
		item.SendMessageOnReleaseMethodName = onRelease;
		return item;
	}

	public static tk2dSprite Sprite(GameObject go, params string[] collection)
	{
		var sprite = go.AddComponent<tk2dSprite>();
		sprite.collection = collection;
		return sprite;
	}

	/// <summary>The main scene: the GameManager with its menus, inventory, share and menu buttons, and the RoomButton prefab.</summary>
	public static GameManager BuildMain(int cells = 6)
	{
		Host.Reset();
		var root = Obj("GameManager");
		root.tag = "GameManager";
		Manager = root.AddComponent<GameManager>();

		var inventoryObj = Obj("Inventory", root);
		Manager.inventoryAnimator = inventoryObj.AddComponent<Animator>();
		var inventory = Manager.inventoryController = inventoryObj.AddComponent<InventoryController>();
		inventory.cells = Enumerable.Range(1, cells).Select(i =>
		{
			var cell = Obj("Cell" + i.ToString("D2"), inventoryObj, i, -4).AddComponent<InventoryCell>();
			cell.inventory = inventory;
			return cell;
		}).ToArray();

		var menuObj = Obj("Menu", root);
		var menu = Manager.menuController = menuObj.AddComponent<MenuController>();
		menu.mainMenuGroup = Obj("MainMenu", menuObj, 0, -0.6f);
		menu.levelsMenuGroup = Obj("LevelsMenu", menuObj, 10, 0);
		menu.helper = Obj("Helper", menuObj, -1.4f, 0);
		Obj("LevelsContent", menu.levelsMenuGroup).AddComponent<MenuLevelsContentController>();

		var continueObj = Obj("ContinueButton", menu.mainMenuGroup);
		var continueButton = continueObj.AddComponent<MenuContinueButton>();
		continueButton.uiItem = Button(continueObj);
		continueButton.menuController = menu;
		var levelsObj = Obj("LevelsButton", menu.mainMenuGroup, 0, -1);
		var levelsButton = levelsObj.AddComponent<MenuLevelsButton>();
		levelsButton.uiItem = Button(levelsObj);
		levelsButton.menuController = menu;
		var guide = Obj("GuideButton", menu.mainMenuGroup, 0, -2);
		guide.AddComponent<MenuGuideButton>();
		Button(guide, "OpenGuideWebSite");

		var shareObj = Obj("ShareButton", menu.mainMenuGroup, 0, -3);
		var share = shareObj.AddComponent<FacebookShare>();
		Button(shareObj, "ShareGame");
		share.bonusIcon = Obj("BonusIcon", shareObj);
		var balance = Obj("Balance", menu.mainMenuGroup, 2, 2).AddComponent<BalanceController>();
		balance.label = balance.gameObject.AddComponent<tk2dTextMesh>();
		share.balanceControllers = new[] { balance };
		// Seen in the rooms: back to the main menu.
		Button(Obj("MenuButton", root, -2.5f, 4.5f), "ShowMainMenu", target: menuObj);

		var button = Obj("RoomButton");
		var levelButton = button.AddComponent<MenuLevelButton>();
		levelButton.uiItem = Button(button);
		button.AddComponent<tk2dUIUpDownButton>();
		levelButton.label = Obj("Label", button).AddComponent<tk2dTextMesh>();
		levelButton.background = Obj("Background", button);
		Sprite(levelButton.background, "MenuLevelButtonBackground", "MenuLevelButtonDisabledBackground");
		Resources.Register("RoomButton", button);
		return Manager;
	}

	/// <summary>A room prefab's root: tagged "RoomController" at local (0, 1, 0), with its hint animator, door and the
	/// level-switch region behind the door, whose tap is RoomController.SwitchLevel.</summary>
	public static RoomController Room(int id)
	{
		var root = Obj("Door" + id.ToString("D3"), null, 0, 1);
		root.tag = "RoomController";
		var room = root.AddComponent<RoomController>();
		room.tutorialAnimator = Obj("Tutorial", root, 5, 0).AddComponent<Animator>();
		Button(Obj("SwitchLevelRegion", root), "SwitchLevel", target: root);
		var door = Obj("Door", root, 0, 0);
		Sprite(door, "Door");
		room.door = door.AddComponent<DoorBaseControl>();
		return room;
	}

	/// <summary>An item lying in a room: a tap on it is PickedItem.Click.</summary>
	public static PickedItem Item(string name, GameObject parent, bool pickable = true, float x = 0, float y = 0)
	{
		var go = Obj(name, parent, x, y);
		Sprite(go, name);
		go.AddComponent<Renderer>();
		Button(go, "Click");
		var item = go.AddComponent<PickedItem>();
		item.enabled = pickable;
		return item;
	}

	/// <summary>Registers the room prefab as "Doors/DoorNNN", plays it through GameManager and runs a frame; returns the room in play.</summary>
	public static GameObject Play(RoomController prefab)
	{
		string path = "Doors/" + prefab.name;
		Resources.Register(path, prefab.gameObject);
		Host.Frame();
		Manager.ContinueGame(path);
		Host.Frame();
		return Room();
	}

	/// <summary>The room in play.</summary>
	public static GameObject Room()
	{
		return GameObject.FindGameObjectWithTag("RoomController");
	}

	public static GameObject Find(GameObject root, string name)
	{
		if (root.name == name) return root;
		foreach (Transform child in root.transform)
		{
			var found = Find(child.gameObject, name);
			if (found != null) return found;
		}
		return null;
	}

	/// <summary>The named object in the room in play, or in the main scene.</summary>
	public static GameObject Find(string name)
	{
		return (Room() != null ? Find(Room(), name) : null) ?? Find(Manager.gameObject, name);
	}

	public static T Get<T>(string name) where T : class
	{
		return Find(name).GetComponent<T>();
	}

	/// <summary>A tap on the named object; false where it can't be reached (inactive, or its collider off).</summary>
	public static bool Tap(string name)
	{
		return tk2dUIManager.Tap(Get<tk2dUIItem>(name));
	}

	/// <summary>Selects the carried item of that name with a tap on its cell, then taps the target.</summary>
	public static bool Use(string itemName, string target)
	{
		var item = Manager.GetInventoryController().cells.Select(c => c.item).First(i => i != null && i.name == itemName);
		if (item.currentState != 2) tk2dUIManager.Tap(item.GetComponent<tk2dUIItem>());
		return Tap(target);
	}

	/// <summary>Presses the named object, drags it to the world point over frames, and releases it.</summary>
	public static void Drag(string name, Vector2 to, int frames = 10)
	{
		var go = Find(name);
		Vector2 from = go.transform.position;
		tk2dUIManager.Press(go.GetComponent<tk2dUIItem>(), from);
		for (int i = 1; i <= frames; i++)
		{
			tk2dUIManager.Drag(new Vector2(from.x + (to.x - from.x) * i / frames, from.y + (to.y - from.y) * i / frames));
			Host.Frame();
		}
		tk2dUIManager.Release();
		Host.Frame();
	}

	/// <summary>Room 3: a wooden bar bars the door; slid left to local x 0 it frees the door.</summary>
	public static RoomController BuildRoom003()
	{
		var room = Room(3);
		var door = room.door.gameObject;
		var open = door.AddComponent<Door003OpenThisDoor>();
		open.controller = room;
		Button(door, "ClickDoor", colliderOn: false);
		var wood = Obj("Wood", room.gameObject, 0.8f, 0.2f);
		var slide = wood.AddComponent<Door003SlideWood>();
		slide.uiItem = Button(wood);
		slide.controller = room;
		slide.door = door;
		slide.tutorial = room.tutorialAnimator.gameObject;
		return room;
	}
}
