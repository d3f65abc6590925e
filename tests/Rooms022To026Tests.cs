/*
 * Builds rooms 22 to 26 from plain objects in a bare scene, wires their door scripts by hand, then
 * plays each room through taps, item uses and drags. Between steps the host clock runs so that
 * timed animations finish. Each test pairs with a static builder that returns the RoomController
 * handed to Play. The helpers Add, Faded and Hidden make the sprites, buttons and invisible items
 * those builders need. The assertions check sprite ids, active flags, hint steps and finally that
 * the room opened, so a step taken out of order makes a later assertion fail.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameScene;
using static RoomTest;

public class Rooms022To026Tests
{
	[Fact]
	public void Room022IronTongOvenFormWaterKeyOpensTheLock()
	{
		// gm is kept so that the active inventory item can be read after the refused tong use.
		var gm = BuildMain();
		Play(BuildRoom022());
		Assert.True(Tap("IronItem"));
		Assert.True(Tap("Tong"));

		// The tong before the ingot: the cup is not "Cup_with_ingot" (id 12) yet, so nothing happens.
		Assert.True(Use("Tong", "Cup"));
		Host.Run(0.6f);
		// The tong is still the active item, which shows the use was refused and did not consume
		// it.
		Assert.Equal("Tong", gm.GetInventoryController().GetActiveItem().name);
		// Sprite 0 is a plain cup face; Cup_with_ingot only appears at index 12 of the collection
		// built in BuildRoom022.
		Assert.Equal(0, Get<tk2dSprite>("Cup").spriteId);

		// The ingot goes into the cup first. With twelve plain Cup entries before it, id 12 is the
		// Cup_with_ingot face.
		Use("IronItem", "Cup");
		Host.Run(0.2f);
		Assert.Equal(12, Get<tk2dSprite>("Cup").spriteId);
		Use("Tong", "Cup");
		Host.Run(0.7f);
		// Taking the filled cup with the tong hides Cup. The chain then passes on as TongCup,
		// TongWithCup and LavaKey.
		Assert.False(Find("Cup").activeSelf);
		Use("TongCup", "Oven");
		Host.Run(1.2f);
		Use("TongWithCup", "Form");
		Host.Run(0.6f);
		Assert.True(Tap("Form"));
		Host.Run(0.2f);
		Use("LavaKey", "Water");
		Host.Run(0.9f);
		// After the lava key is cooled in the water, the Key item carries select state 9, read
		// straight off its PickedItem.
		Assert.Equal(9, Find("Key").GetComponent<PickedItem>().stateOnSelect);
		Use("Key", "Lock");
		Host.Run(1.1f);
		AssertOpened(22);
	}

	static RoomController BuildRoom022()
	{
		var room = Room(22);
		var r = room.gameObject;
		// One Door022Tutorial holds every item of the chain, and each scene script below receives
		// it as tutorialController along with the room.
		var hints = Obj("Hints", r).AddComponent<Door022Tutorial>();
		hints.controller = room;
		hints.iron = Item("IronItem", r);
		hints.tong = Item("Tong", r);
		var cup = Add<Door022Cup>(r, "Cup", "AddedIronItem");
		// Repeat yields indices 0 to 11 and Append adds index 12, so Cup_with_ingot sits exactly
		// at id 12.
		cup.GetComponent<tk2dSprite>().collection = Enumerable.Repeat("Cup", 12).Append("Cup_with_ingot").ToArray();
		// The same hidden TongCup is given to both the cup and the hints. TongWithCup, LavaKey and
		// Key repeat this sharing further down.
		cup.tongCup = hints.tongCup = Hidden("TongCup", r);
		(cup.controller, cup.tutorialController) = (room, hints);
		var oven = Add<Door022Oven>(r, "Oven", "TakeOven");
		oven.tongWithCup = hints.tongWithCup = Hidden("TongWithCup", r);
		// Both fire particle systems are children of the oven object.
		oven.fire1 = Obj("Fire1", oven.gameObject).AddComponent<ParticleSystem>();
		oven.fire2 = Obj("Fire2", oven.gameObject).AddComponent<ParticleSystem>();
		(oven.controller, oven.tutorialController) = (room, hints);
		var form = Add<Door022Form>(r, "Form", "TakeOven");
		form.gameObject.AddComponent<Renderer>();
		form.key = hints.lavaKey = Hidden("LavaKey", r);
		(form.controller, form.tutorialController) = (room, hints);
		var water = Add<Door022Water>(r, "Water", "TouchWater");
		water.key = hints.key = Hidden("Key", r);
		water.steam = Obj("Steam", water.gameObject).AddComponent<ParticleSystem>();
		(water.controller, water.tutorialController) = (room, hints);
		var lk = Add<Door022Lock>(r, "Lock", "OpenLock");
		// The opened lock starts fully transparent through Faded.
		lk.lockOpened = Faded(Obj("LockOpened", r));
		lk.controller = room;
		return room;
	}

	[Fact]
	public void Room023HintedWheelTurnsOpenAllFourPlanks()
	{
		BuildMain();
		Play(BuildRoom023());
		// A tap while a wheel turns: every wheel's collider is off until the turn ends.
		Assert.True(Tap("Wheel2"));
		// Wheel3 is expected to refuse the tap while Wheel2 is still turning, and 0.6 s lets that
		// turn end.
		Assert.False(Tap("Wheel3"));
		Host.Run(0.6f);
		// After the first Wheel2 turn the hint reads 2, and after the second it reads 3, stepping
		// through the hinted sequence.
		Assert.Equal(2, Hint());
		Assert.True(Tap("Wheel2"));
		Host.Run(0.6f);
		Assert.Equal(3, Hint());
		// The bolt stays visible through the first two Wheel3 turns and disappears only with the
		// third.
		for (int i = 0; i < 3; i++)
		{
			Assert.True(Find("Bolt").activeSelf);
			Assert.True(Tap("Wheel3"));
			Host.Run(0.6f);
		}
		Assert.False(Find("Bolt").activeSelf);
		for (int i = 0; i < 4; i++)
			Assert.Equal(i < 2 ? -0.55f : 0.55f, Find("Wood" + i).transform.localPosition.x, 3);
		AssertOpened(23);
	}

	// Scene data guessed: six wheels, wheel N sends RotateWheelN; the hint watches wheels 0, 2 and 3,
	// and plank 2 starts open: the wiring where the hinted turns (wheel 2 twice, then wheel 3 three
	// times) open the last plank on the last turn.
	static RoomController BuildRoom023()
	{
		var room = Room(23);
		var r = room.gameObject;
		var planks = Obj("Planks", r).AddComponent<Door023WoodController>();
		planks.controller = room;
		planks.hideItems = new[] { Obj("Bolt", r) };
		// Planks 0 and 1 are left locks at x -0.78, and planks 2 and 3 are right locks at 0.78. i
		// % 2 alternates their y between 0 and 1.
		planks.woods = Enumerable.Range(0, 4).Select(i =>
		{
			var wood = Add<Door023Wood>(r, "Wood" + i, null, i < 2 ? -0.78f : 0.78f, i % 2);
			wood.isLeftLock = i < 2;
			return wood;
		}).ToArray();
		// Plank 2 is marked open and also placed at its open x of 0.55, so its flag and position
		// agree from the start.
		planks.woods[2].isOpen = true;
		planks.woods[2].transform.localPosition = new Vector3(0.55f, 0, 0);
		// The six wheels sit one unit apart, from x -2.5 to 2.5, all at y -2.
		var wheels = Enumerable.Range(0, 6).Select(i => Obj("Wheel" + i, r, i - 2.5f, -2)).ToArray();
		var scripts = wheels.Select((go, i) =>
		{
			Button(go, "RotateWheel" + i);
			var wheel = go.AddComponent<Door023Wheel>();
			(wheel.wheels, wheel.woods, wheel.woodController) = (wheels, planks.woods, planks);
			return wheel;
		}).ToArray();
		planks.wheels = new[] { scripts[0], scripts[2], scripts[3] };
		return room;
	}

	[Fact]
	public void Room024LotusFruitsInOrderGiveTheKey()
	{
		BuildMain();
		Play(BuildRoom024());
		Assert.True(Tap("Lotus"));
		// Fruit taps are refused while the lotus plays its demo, and 7 s outlasts that demo.
		Assert.False(Tap("Fruit0"));
		Host.Run(7f);

		// A wrong fruit: the input is cleared, the hint points at the first fruit and the demo replays.
		Assert.True(Tap("Fruit1"));
		Assert.Equal(1, Hint());
		Host.Run(1.1f);
		// The replayed demo blocks the fruits again, so another 7 s pass before the real sequence
		// is entered.
		Assert.False(Tap("Fruit0"));
		Host.Run(7f);

		// Fruits 0, 4 and 2 carry the values 1, 5 and 3, which join into the validValue "153".
		foreach (int i in new[] { 0, 4, 2 })
			Assert.True(Tap("Fruit" + i));
		// The right sequence moves the hint to 7, and the key needs 0.6 s before it takes a tap.
		Assert.Equal(7, Hint());
		Host.Run(0.6f);
		Assert.True(Tap("Key"));
		Assert.True(Use("Key", "Door"));
		AssertOpened(24);
	}

	// Fruit i has the value i+1; validValue is the demo's second pass: fruits 0, 4, 2.
	static RoomController BuildRoom024()
	{
		var room = Room(24);
		var r = room.gameObject;
		var lotus = Add<Door024Lotus>(r, "Lotus", "ClickLotus");
		(lotus.controller, lotus.validValue) = (room, "153");
		lotus.lotusOpen = Faded(Obj("LotusOpen", r));
		var key = Hidden("Key", r);
		// The key starts with its collider off, so it cannot be picked up at first.
		key.GetComponent<Collider>().enabled = false;
		lotus.key = key.gameObject;
		lotus.fruit = new GameObject[6];
		lotus.darckFruit = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// Each fruit has two objects in the same place: a transparent GlowN holding
			// Door024Fruit, and a visible FruitN button whose Click message is routed to the glow.
			lotus.fruit[i] = Faded(Obj("Glow" + i, r, i - 2.5f, -1));
			var fruit = lotus.fruit[i].AddComponent<Door024Fruit>();
			(fruit.value, fruit.lotusController) = ((i + 1).ToString(), lotus);
			lotus.darckFruit[i] = Obj("Fruit" + i, r, i - 2.5f, -1);
			Button(lotus.darckFruit[i], "Click", target: lotus.fruit[i]);
		}
		// The door's OpenThisDoor message is routed to the lotus object, not to the door itself.
		Button(room.door.gameObject, "OpenThisDoor", target: lotus.gameObject);
		return room;
	}

	[Fact]
	public void Room025CodeFourSevenSixOpensTheLock()
	{
		BuildMain();
		Play(BuildRoom025());
		Assert.True(Tap("Lock"));
		Host.Run(1.1f);
		// After ShowLock the panel has moved from y -4 up to y 0.
		Assert.Equal(0f, Find("Lock").transform.localPosition.y, 3);

		// The second digit before the first: the hint stays on the first digit.
		Assert.True(Tap("Digit1"));
		Assert.Equal(2, Hint());

		// Counting the early tap on Digit1, the dials get 3, 6 and 5 taps and read 4, 7 and 6,
		// each one past its tap count.
		Taps("Digit0", 3);
		Assert.Equal(3, Hint());
		Taps("Digit1", 5);
		Assert.Equal(4, Hint());
		Taps("Digit2", 5);
		Assert.Equal(new[] { 4, 7, 6 }, Enumerable.Range(0, 3).Select(i => Get<tk2dSprite>("Digit" + i).spriteId));
		// Once the code is right the digits refuse further taps, and 1.1 s covers the opening.
		Assert.False(Tap("Digit2"));
		Host.Run(1.1f);
		AssertOpened(25);
	}

	static RoomController BuildRoom025()
	{
		var room = Room(25);
		var lk = Add<Door025LockController>(room.gameObject, "Lock", "ShowLock", 0, -4);
		lk.controller = room;
		// The ten faces are "0" to "9", so a digit's sprite id equals the number it shows.
		var faces = Enumerable.Range(0, 10).Select(i => i.ToString()).ToArray();
		lk.numbers = Enumerable.Range(0, 3).Select(i =>
		{
			var digit = Add<Door025Number>(lk.gameObject, "Digit" + i, "ChangeNumber", i - 1);
			digit.GetComponent<tk2dSprite>().collection = faces;
			digit.lockController = lk;
			return digit;
		}).ToArray();
		return room;
	}

	[Fact]
	public void Room026TwoPatternsInOneStrokeOpenTheDoor()
	{
		BuildMain();
		Play(BuildRoom026());

		// A press off every point starts no line; a drag onto a point then draws nothing.
		Input.mousePosition = new Vector3(0, -0.5f, 0);
		Assert.True(tk2dUIManager.Press(Get<tk2dUIItem>("Page1P0"), Input.mousePosition));
		Input.mousePosition = Find("Page1P2").transform.position;
		Host.Run(0.45f);
		tk2dUIManager.Release();
		// An empty Host.Errors means the stray press and the drag onto P2 raised nothing.
		Assert.Empty(Host.Errors);

		// Lifting the finger halfway erases the lines drawn so far.
		Stroke("Page1", 0, 2, 1);
		// Ray 1 is House line {2, 1}, the line the stroke 0-2-1 has just drawn.
		Assert.True(Get<Door026Ray>("Page1R1").isUsed);
		tk2dUIManager.Release();
		Assert.False(Get<Door026Ray>("Page1R1").isUsed);

		// This stroke walks all six house lines. After the start it enters point 1 twice and every
		// other point once, which matches counters 1, 2, 1, 1, 1.
		Stroke("Page1", 0, 2, 1, 0, 3, 4, 1);
		tk2dUIManager.Release();
		Host.Run(0.6f);
		// Completing page one activates Page2, which is its nextPatern.
		Assert.True(Find("Page2").activeSelf);
		Assert.Equal(2, Hint());

		// Page two uses the extra 0-4 diagonal. The stroke enters points 0 and 4 twice each and
		// points 1, 2 and 3 once, matching counters 2, 1, 1, 1, 2.
		Stroke("Page2", 1, 2, 0, 1, 4, 0, 3, 4);
		tk2dUIManager.Release();
		Host.Run(1.1f);
		// Book sprite 1 is Book_2.
		Assert.Equal(1, Get<tk2dSprite>("Book").spriteId);
		AssertOpened(26);
	}

	// A house of five points: upper left, upper right, roof, lower left, lower right; the second page
	// adds a diagonal. Counters allow each point as many entries as its stroke needs.
	static readonly Vector2[] At = { new Vector2(-1, 0), new Vector2(1, 0), new Vector2(0, 1.5f), new Vector2(-1, -1.5f), new Vector2(1, -1.5f) };
	/// <summary>
	/// Each pair holds the two point indices a line joins, used in that order as pointLeft and
	/// pointRight.
	/// </summary>
	static readonly int[][] House = { new[] { 0, 2 }, new[] { 2, 1 }, new[] { 1, 0 }, new[] { 0, 3 }, new[] { 3, 4 }, new[] { 4, 1 } };

	static RoomController BuildRoom026()
	{
		var room = Room(26);
		room.door.GetComponent<tk2dSprite>().collection = new[] { "Door", "Opened_door" };
		var book = Obj("Book", room.gameObject);
		book.AddComponent<Animator>();
		Sprite(book, "Book_1", "Book_2");
		var hints = Obj("Bone", room.gameObject);
		hints.AddComponent<Door026Tutorial>();
		// Both pages share the room, the book and the hints. Page two starts inactive and is
		// reached through nextPatern.
		var page1 = Pattern(room, "Page1", new[] { 1, 2, 1, 1, 1 }, House, book, hints);
		var page2 = Pattern(room, "Page2", new[] { 2, 1, 1, 1, 2 }, House.Append(new[] { 0, 4 }).ToArray(), book, hints);
		page1.nextPatern = page2.gameObject;
		page2.gameObject.SetActive(false);
		return room;
	}

	static Door026Move Pattern(RoomController room, string name, int[] counters, int[][] lines, GameObject book, GameObject hints)
	{
		var go = Obj(name, room.gameObject);
		var move = go.AddComponent<Door026Move>();
		(move.controller, move.book, move.tutorial) = (room, book.GetComponent<Animator>(), hints);
		move.door = room.door.GetComponent<tk2dSprite>();
		move.patern = Sprite(Obj(name + "Picture", go), "Patern").gameObject;
		var points = move.pointsPosition = At.Select((p, i) =>
		{
			var pointGo = Obj(name + "P" + i, go, p.x, p.y);
			Sprite(pointGo, "Point");
			Button(pointGo, onDown: "StartMove", onRelease: "OnRelease", target: go);
			var point = pointGo.AddComponent<Door026Point>();
			(point.counter, point.pic) = (counters[i], Faded(Obj(name + "Pic" + i, pointGo), "PointGlow"));
			return point;
		}).ToArray();
		for (int i = 0; i < points.Length; i++)
			points[i].connectionPoints = lines.Where(l => l.Contains(i)).Select(l => points[l[0] + l[1] - i]).ToArray();
		// Ray i matches line i, so Page1R1 is the line from point 2 to point 1.
		move.rays = lines.Select((l, i) =>
		{
			var ray = Faded(Obj(name + "R" + i, go), "Ray").AddComponent<Door026Ray>();
			(ray.pointLeft, ray.pointRight) = (points[l[0]], points[l[1]]);
			return ray;
		}).ToArray();
		return move;
	}

	// Presses the first point and moves the finger from point to point, held long enough for each step.
	static void Stroke(string page, params int[] path)
	{
		Vector2 at(int i) => Find(page + "P" + i).transform.position;
		Input.mousePosition = at(path[0]);
		// Only the first point is pressed through its own button; every later step just moves the
		// pointer and drags.
		Assert.True(tk2dUIManager.Press(Get<tk2dUIItem>(page + "P" + path[0]), at(path[0])));
		foreach (int i in path.Skip(1))
		{
			Input.mousePosition = at(i);
			tk2dUIManager.Drag(at(i));
			// Holding 0.35 s per step lets each hop register before the next one starts.
			Host.Run(0.35f);
		}
	}

	static T Add<T>(GameObject parent, string name, string onClick, float x = 0, float y = 0) where T : Component, new()
	{
		var go = Obj(name, parent, x, y);
		Sprite(go, name);
		// With a null onClick the object gets a sprite but no button, which is how the room 23
		// planks are built.
		if (onClick != null) Button(go, onClick);
		return go.AddComponent<T>();
	}

	static GameObject Faded(GameObject go, string sprite = null)
	{
		// Alpha 0 leaves the object active but invisible; without a sprite name, the object's own
		// name is used.
		Sprite(go, sprite ?? go.name).color = new Color(1, 1, 1, 0);
		return go;
	}

	// An item waiting unseen in the room until the room fades it in and hands it over.
	static PickedItem Hidden(string name, GameObject parent)
	{
		var item = Item(name, parent);
		item.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		return item;
	}

}
