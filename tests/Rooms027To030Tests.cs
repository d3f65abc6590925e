/*
 * Plays rooms 27 to 30 end to end in a bare scene. Each room is assembled from named objects
 * carrying sprites, buttons and door scripts, then driven by taps, item uses and timed host runs
 * until it opens. Rooms 27 and 28 have their own builders, while rooms 29 and 30 are built inside
 * their tests. Several steps first use the wrong item on a target and check that the target's
 * collider and the item's state are unchanged, before the right item is used.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameScene;
using static RoomTest;

public class Rooms027To030Tests
{
	/// <summary>
	/// Makes an object with a sprite of the same name. When onClick is given it also gets a button
	/// whose message goes to target.
	/// </summary>
	static GameObject Part(string name, GameObject parent, string onClick = null, GameObject target = null)
	{
		var go = Obj(name, parent);
		Sprite(go, name);
		if (onClick != null) Button(go, onClick, target: target);
		return go;
	}

	static RoomController BuildRoom027()
	{
		var room = Room(27);
		var r = room.gameObject;
		// The tutorial sits on the room object and is shared by the shield, the chest, the gems
		// and the banner.
		var tutorial = r.AddComponent<Door027Tutorial>();
		tutorial.controller = room;
		var shield = Part("Shield", r).AddComponent<Door027Shield>();
		shield.controller = room;
		shield.tutorialController = tutorial;
		var chest = Part("Chest", r).AddComponent<Door027Chest>();
		chest.controller = room;
		chest.tutorialController = tutorial;
		// Gem makes a MoveItem button that knows the room, the shield and its destination (x, 2).
		// active decides whether the gem is visible at start.
		Door027Item Gem(string name, bool active, float x)
		{
			var gem = Part(name, r, "MoveItem").AddComponent<Door027Item>();
			gem.gameObject.SetActive(active);
			gem.controller = room;
			gem.shield = shield;
			gem.moveTo = new Vector3(x, 2, 0);
			return gem;
		}
		tutorial.keyGem = Gem("KeyGem", true, -3);
		tutorial.keyGem.chest = chest;
		// The key gem starts turned 45 degrees around z.
		tutorial.keyGem.transform.eulerAngles = new Vector3(0, 0, 45);
		tutorial.leftEye = Gem("LeftEye", false, -1);
		chest.eye = tutorial.leftEye.gameObject;
		tutorial.rightEye = Gem("RightEye", true, 1);
		// The heart gem's object is named HeatGem, which is the name the test taps. It starts
		// inactive, and its heat part is a child of the shield.
		tutorial.heart = Gem("HeatGem", false, 0);
		tutorial.heart.heat = Part("Heat", shield.gameObject);
		// The shield holds the two eyes and the heart, the three gems whose moves the test follows
		// through the shield's x.
		shield.items = new[] { tutorial.leftEye, tutorial.rightEye, tutorial.heart };
		tutorial.sword = Item("Sword", r);
		tutorial.key = Item("Key", r);
		// The key starts with its collider off, so the first tap on it is refused.
		tutorial.key.GetComponent<Collider>().enabled = false;
		shield.key = tutorial.key.gameObject;
		var banner = Part("Banner", r, "CutBanner").AddComponent<Door027Banner>();
		banner.controller = room;
		// The banner knows the heat gem; the test sees HeatGem appear only after the banner is
		// cut.
		banner.heatGem = tutorial.heart.gameObject;
		banner.tutorialController = tutorial;
		Part("Lock", r, "OpenLock").AddComponent<Door027Lock>().controller = room;
		return room;
	}

	[Fact]
	public void Room027GemsMoveTheShieldAndTheKeyOpensTheLock()
	{
		BuildMain();
		Play(BuildRoom027());
		Assert.False(Tap("Key"));
		Assert.True(Tap("KeyGem"));
		Host.Run(0.6f);
		// Moving the key gem activates the left eye, which was inactive at build time.
		Assert.True(Find("LeftEye").activeSelf);
		Assert.Equal(3, Hint());
		Assert.True(Tap("LeftEye"));
		Assert.True(Tap("RightEye"));
		Host.Run(0.6f);
		Assert.Equal(5, Hint());
		// With both eyes moved the shield sits at x 0; the heat gem later moves it to 3.
		Assert.Equal(0f, Find("Shield").transform.localPosition.x);

		// The sword on the lock does nothing.
		Assert.True(Tap("Sword"));
		Assert.True(Use("Sword", "Lock"));
		Assert.True(Get<Collider>("Lock").enabled);
		Assert.False(Find("HeatGem").activeSelf);
		Assert.True(Tap("Banner"));
		Host.Run(0.6f);
		// Cutting the banner uses up the sword, so no Sword object is left to find.
		Assert.True(Find("Sword") == null);
		Assert.True(Tap("HeatGem"));
		Host.Run(1.1f);
		Assert.Equal(3f, Find("Shield").transform.localPosition.x, 3);
		Assert.Equal(7, Hint());
		Assert.True(Tap("Key"));
		Assert.True(Use("Key", "Lock"));
		Host.Run(0.55f);
		AssertOpened(27);
	}

	static RoomController BuildRoom028()
	{
		var room = Room(28);
		var r = room.gameObject;
		var tutorial = r.AddComponent<Door028Tutorial>();
		tutorial.controller = room;
		tutorial.torch = Item("Torch", r);
		tutorial.cup = Item("Cup", r);
		// The lit flame becomes an item: its release is PickedItem.Click (idle until lit), its click lights it.
		var flame = Item("Flame", r, false).gameObject;
		flame.GetComponent<tk2dUIItem>().SendMessageOnReleaseMethodName = "Click";
		flame.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "ClickFlame";
		var lit = flame.AddComponent<Door028Flame>();
		lit.controller = room;
		lit.flame = flame.AddComponent<ParticleSystem>();
		// The water cup starts invisible and unselectable. Filling it later raises its alpha to
		// 0.99.
		var waterCup = Item("WaterCup", r, false);
		waterCup.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		var water = Part("Water", r, "ClickCupWater").AddComponent<Door028Water>();
		water.controller = room;
		water.water = water.gameObject.AddComponent<ParticleSystem>();
		water.cup = waterCup.gameObject;
		water.newWater = waterCup;
		// Cover builds a cover that takes itemName and reveals shows, an item that stays inactive
		// until then. The revealed item is returned so it can be wired further.
		PickedItem Cover(string name, string itemName, string shows)
		{
			var shown = Item(shows, r);
			shown.gameObject.SetActive(false);
			var cover = Part(name, r, "ClickCover").AddComponent<Door028Cover>();
			cover.controller = room;
			cover.tutorialController = tutorial;
			cover.itemName = itemName;
			cover.showItem = shown.gameObject;
			return shown;
		}
		// The flame opens Cover1 to reveal HummerTop, and the filled cup opens Cover2 to reveal
		// HummerStake.
		tutorial.hummerTop = Cover("Cover1", "Flame", "HummerTop");
		tutorial.hummerStake = Cover("Cover2", "WaterCup", "HummerStake");
		var hummer = Item("Hummer", r, false);
		// The hammer exists from the start but is not drawn; combining the top with the stake
		// yields it.
		hummer.GetComponent<Renderer>().enabled = false;
		tutorial.hummerTop.combineWith = tutorial.hummerStake;
		tutorial.hummerTop.combineResult = hummer;
		// The wall cover needs the combined hammer and reveals the key.
		Cover("WallCover", "Hummer", "Key");
		Button(room.door.gameObject, "OpenLock");
		room.door.gameObject.AddComponent<Door028Door>().controller = room;
		return room;
	}

	[Fact]
	public void Room028FlameWaterAndHammerUncoverTheKey()
	{
		BuildMain();
		Play(BuildRoom028());
		Assert.True(Tap("Torch"));
		Assert.True(Tap("Cup"));

		// The torch on the water does nothing.
		Assert.True(Use("Torch", "Water"));
		Assert.True(Get<Collider>("Water").enabled);
		// The torch keeps currentState 2, the value the room 32 test reads as still selected.
		Assert.Equal(2, Get<PickedItem>("Torch").currentState);
		Assert.True(Tap("Flame"));
		Host.Run(1.1f);
		// Lighting sends the flame into inventory cell Cell01.
		Assert.Equal("Cell01", Get<PickedItem>("Flame").currentCell.name);
		Assert.Equal(1, Hint());
		// Lighting turned the flame's collider off; in its cell it can be tapped again.
		Assert.True(Use("Flame", "Cover1"));
		Host.Run(0.6f);
		Assert.True(Use("Cup", "Water"));
		// Filling the cup takes 4.2 s, after which the water object is gone.
		Host.Run(4.2f);
		Assert.False(Find("Water").activeSelf);
		Assert.Equal(1, Get<PickedItem>("WaterCup").currentState);
		Assert.Equal(0.99f, Get<tk2dSprite>("WaterCup").color.a, 3);
		Assert.True(Use("WaterCup", "Cover2"));
		Host.Run(0.6f);
		Assert.Equal(7, Hint());
		Assert.True(Tap("HummerTop"));
		Assert.True(Tap("HummerStake"));
		Assert.True(Use("HummerTop", "HummerStake"));
		// One frame is enough for the combine to remove both halves and hand over the hammer.
		Host.Frame();
		Assert.True(Find("HummerTop") == null && Find("HummerStake") == null);
		Assert.Equal(1, Get<PickedItem>("Hummer").currentState);
		Assert.True(Use("Hummer", "WallCover"));
		Host.Run(0.6f);
		Assert.Equal(9, Hint());
		Assert.True(Tap("Key"));
		Assert.True(Use("Key", "Door"));
		AssertOpened(28);
	}

	[Fact]
	public void Room029DialsOnElevenTenFifteenOpenTheDoor()
	{
		BuildMain();
		var room = Room(29);
		var controller = room.gameObject.AddComponent<Door029SymbolController>();
		controller.controller = room;
		// One collection for the room, sorted by name: "m" is 11, "L" 10, "x" 15.
		string[] names = { "Background", "Column", "d", "Door", "E", "F", "g", "I", "j", "k", "L", "m", "R", "Seal", "Seal_active", "x", "y" };
		controller.seals = Enumerable.Range(1, 3).Select(i =>
		{
			var seal = Obj("Seal" + i, room.gameObject, 2 * i - 4, 0);
			// Seals and symbols share the same seventeen-name collection, so every sprite id is an
			// index into names.
			Sprite(seal, names).SetSprite("Seal");
			Button(seal, "ChangeSymbol");
			var dial = seal.AddComponent<Door029Symbol>();
			dial.controller = room;
			dial.symbolController = controller;
			dial.symbol = Sprite(Obj("Symbol" + i, seal), names);
			dial.symbol.SetSprite("d");
			return dial;
		}).ToArray();
		controller.symbolsSprite = controller.seals.Select(s => s.symbol).ToArray();
		Play(room);
		void Turn(string seal, int taps)
		{
			for (int i = 0; i < taps; i++) Assert.True(Tap(seal));
		}

		// The third dial set first: the first one is still wrong.
		Turn("Seal3", 10);
		// Ten taps bring the third symbol to index 15, which is "x".
		Assert.Equal(15, Get<tk2dSprite>("Symbol3").spriteId);
		// Hint 1 keeps pointing at the first dial while that dial is wrong.
		Assert.Equal(1, Hint());
		Turn("Seal1", 8);
		Assert.Equal(2, Hint());
		Turn("Seal2", 7);
		// With all three symbols right the hint is 0, and Seal2 shows index 14, Seal_active.
		Assert.Equal(0, Hint());
		Assert.Equal(14, Get<tk2dSprite>("Seal2").spriteId);
		// Solved seals refuse taps, and 1.05 s covers the opening.
		Assert.False(Tap("Seal1"));
		Host.Run(1.05f);
		AssertOpened(29);
	}

	[Fact]
	public void Room030TorchBurnsTheSpiderAndTheKeyOpensTheLock()
	{
		BuildMain();
		var room = Room(30);
		var r = room.gameObject;
		var spiderObj = Part("Spider", r, "ClickSpider");
		var spider = spiderObj.AddComponent<Door030Spider>();
		spider.controller = room;
		spider.head = Part("Head", spiderObj);
		spider.claw = Part("Claw", spiderObj);
		spider.leg = Part("Leg", spiderObj);
		// The web's Click message is sent to the spider object, not to the web.
		spider.web = Part("Web", r, "Click", spiderObj);
		spider.torch = Item("Torch", r);
		spider.key = Item("Key", r).gameObject;
		spider.key.GetComponent<Collider>().enabled = false;
		Part("Lock", r, "OpenLock").AddComponent<Door030Door>().controller = room;
		Play(room);
		// Hint 1 is already set as soon as the room starts.
		Assert.Equal(1, Hint());
		Assert.True(Tap("Torch"));

		// The torch on the lock does nothing.
		Assert.True(Use("Torch", "Lock"));
		Assert.True(Get<Collider>("Lock").enabled);
		Assert.Equal(2, Get<PickedItem>("Torch").currentState);
		Assert.False(Tap("Key"));
		Assert.True(Tap("Spider"));
		Host.Run(0.6f);
		// Burning the spider hides both the spider and its web.
		Assert.False(Find("Spider").activeSelf);
		Assert.False(Find("Web").activeSelf);
		Assert.Equal(4, Hint());
		// The head's loop goes on, and leaves the hint alone.
		Host.Run(6f);
		Assert.Equal(4, Hint());
		Assert.True(Tap("Key"));
		Assert.True(Use("Key", "Lock"));
		AssertOpened(30);
	}
}
