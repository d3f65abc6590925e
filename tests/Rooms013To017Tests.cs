/*
 * Plays rooms 13 to 17 end to end. Rooms 13, 14, 16 and 17 are built inside their own tests, while
 * room 15 comes from BuildRoom015 because two tests share it. Hidden and Faded make the inactive
 * or transparent children that room scripts show later. Each test wires script fields by hand,
 * then follows the solution with taps, drags, item uses and timed runs. It checks sprite ids,
 * active flags, Hint() frames and the switch region's depth before AssertOpened.
 */
using UnityEngine;
using Xunit;
using static GameScene;
using static RoomTest;

public class Rooms013To017Tests
{
	[Fact]
	public void Room013TurnsEachDiskToItsMark()
	{
		BuildMain();
		var room = Room(13);
		var puzzle = Obj("Puzzle", room.gameObject).AddComponent<Door013PuzzleController>();
		puzzle.controller = room;
		puzzle.disks = new Door013Disk[3];
		var disks = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			disks[i] = Obj("Disk" + i, room.gameObject, i - 1, 0);
			Button(disks[i], "RotateDisk");
			var disk = puzzle.disks[i] = disks[i].AddComponent<Door013Disk>();
			// Every disk receives the same array holding all three disk objects.
			disk.disks = disks;
			disk.puzzleController = puzzle;
		}
		puzzle.disks[2].switcher = 7; // the scene leaves disk 2 two turns from its mark
		Play(room);

		// Disk 0 is not at its mark yet: hint 1; no other disk turns meanwhile.
		Assert.True(Tap("Disk2"));
		Assert.False(Tap("Disk0"));
		Host.Run(0.6f);
		// After one turn, disk 2 stands at 45 degrees; the second turn below brings it back to 0,
		// its mark.
		Assert.Equal(45f, Find("Disk2").transform.eulerAngles.z);
		Assert.Equal(1, Hint());
		Assert.True(Tap("Disk0"));
		Host.Run(0.6f);
		Assert.Equal(2, Hint());
		Assert.True(Tap("Disk1"));
		Host.Run(0.6f);
		Assert.Equal(3, Hint());
		Assert.True(Tap("Disk2"));
		Host.Run(0.6f);
		Assert.Equal(0f, Find("Disk2").transform.eulerAngles.z);
		Assert.Equal(0, Hint());
		// AssertOpened is checked only after a further 0.5 s once the last disk has settled.
		Host.Run(0.5f);
		AssertOpened(13);
	}

	[Fact]
	public void Room014MendsThePaddleAndPutsItOnTheBoat()
	{
		BuildMain();
		var room = Room(14);
		var root = room.gameObject;
		var knife = Item("Knife", root, x: -2);
		var ui = knife.GetComponent<tk2dUIItem>();
		ui.SendMessageOnDownMethodName = "Click";
		ui.SendMessageOnClickMethodName = "ChangeItemState";
		knife.gameObject.AddComponent<Door014ItemState>().controller = room;
		var stick = Item("StickItem", root, x: 1);

		var rope = Obj("Rope", root, -1, 0);
		Sprite(rope, "Rope", "Cutted_rope");
		// The rope carries a disabled PickedItem, which the paddle takes as its rope field;
		// cutting the rope is expected to put it in the inventory.
		rope.AddComponent<Renderer>();
		Button(rope, "CutRope", onRelease: "Click");
		var ropeItem = rope.AddComponent<PickedItem>();
		ropeItem.enabled = false;
		var cut = rope.AddComponent<Door014Rope>();
		cut.controller = room;
		cut.stick = stick;

		var paddle = Obj("Paddle", root, 0, -1);
		Button(paddle, "ClickPaddle");
		var mend = paddle.AddComponent<Door014Paddle>();
		mend.controller = room;
		mend.knife = knife;
		mend.rope = ropeItem;
		mend.stick = Hidden("PaddleStick", paddle);
		mend.paddleItem = Item("PaddleItem", root, y: -1).gameObject;
		mend.paddleItem.SetActive(false);

		var boat = Obj("Boat", root, 2, -1);
		Button(boat, "AddedPaddle");
		var sail = boat.AddComponent<Door014Boat>();
		sail.controller = room;
		sail.boatPaddle = Hidden("BoatPaddle", boat);
		sail.switchLevelRegion = Find(root, "SwitchLevelRegion");
		Play(room);

		Assert.True(Tap("Knife"));
		Assert.Equal(1, Hint()); // the knife lies in Cell01
		// The knife on the rope swaps its sprite to Cutted_rope (id 1), and the Rope item then
		// fills Cell01, where the knife lay.
		Use("Knife", "Rope");
		Host.Run(0.2f);
		Assert.Equal(1, Get<tk2dSprite>("Rope").spriteId);
		Assert.Equal("Rope", Get<InventoryCell>("Cell01").item.name);
		Assert.Equal(3, Hint());

		// The rope binds nothing before the stick is on the paddle; it is kept.
		Use("Rope", "Paddle");
		Assert.True(Find("Paddle").activeSelf);
		Assert.Equal("Rope", Get<InventoryCell>("Cell01").item.name);

		Assert.True(Tap("StickItem"));
		Use("StickItem", "Paddle");
		Assert.True(Find("PaddleStick").activeSelf);
		Assert.Equal(1, Hint()); // the rope's cell
		// With the stick in place, the rope binds the paddle: the paddle object hides, and
		// PaddleItem becomes available to carry to the boat.
		Use("Rope", "Paddle");
		Assert.False(Find("Paddle").activeSelf);
		Assert.True(Tap("PaddleItem"));
		Use("PaddleItem", "Boat");
		Assert.True(Find("BoatPaddle").activeSelf);
		// Fitting the paddle shows BoatPaddle and brings the switch region forward to z -2.
		Assert.Equal(-2f, Find("SwitchLevelRegion").transform.localPosition.z);
		AssertOpened(14);
	}

	[Fact]
	public void Room015ButterfliesInTheLampAndTheTopOnIt()
	{
		BuildMain();
		Play(BuildRoom015());
		Vector2 lamp = Find("Lamp").transform.position;

		Assert.True(Tap("Crow"));
		// Tapping the crow moves the shared TopLamp item to state 1, and a second tap on the crow
		// is refused.
		Assert.Equal(1, Get<PickedItem>("TopLamp").currentState);
		Assert.False(Tap("Crow"));
		for (int i = 0; i < 3; i++)
		{
			Drag("Butterfly" + i, lamp);
			Host.Run(0.7f);
		}
		Assert.Equal(4, Hint());
		// One butterfly is still out: the top does not go on.
		Use("TopLamp", "Lamp");
		Assert.False(Find("LampTop").activeSelf);
		// The refused top is left in state 2 and does not appear on the lamp.
		Assert.Equal(2, Get<PickedItem>("TopLamp").currentState);

		Drag("Butterfly3", lamp);
		Host.Run(0.7f);
		Assert.Equal(7, Hint());
		// The fourth butterfly raises the glow to full alpha and moves the hint to frame 7. A tap
		// on the lamp then puts the top on.
		Assert.Equal(1f, Get<tk2dSprite>("Glow").color.a, 3);
		Assert.True(Tap("Lamp"));
		Assert.True(Find("LampTop").activeSelf);
		Assert.Equal(-2f, Find("SwitchLevelRegion").transform.localPosition.z);
		AssertOpened(15);
	}

	[Fact]
	public void Room015OpensOnTheLampCellSequence()
	{
		BuildMain();
		Play(BuildRoom015());
		// The lamp's animation events send the cells.
		var lamp = Find("Lamp");
		lamp.SendMessage("ButtClickedOnLamp", "01");
		lamp.SendMessage("ButtClickedOnLamp", "03"); // wrong: the sequence resets
		Host.Frame();
		// After the wrong cell, the test expects Room016State to read -1.
		Assert.Equal(-1, PlayerPrefs.GetInt("Room016State", 0));

		// Eight correct cells still leave the door state at 0. The ninth cell, 07, completes the
		// sequence, moving the hint to frame 10 and opening the room.
		foreach (var cell in new[] { "01", "02", "05", "08", "10", "04", "09", "03" })
			lamp.SendMessage("ButtClickedOnLamp", cell);
		Assert.Equal(0, Manager.GetDoorState());
		lamp.SendMessage("ButtClickedOnLamp", "07");
		Assert.Equal(10, Hint());
		AssertOpened(15);
	}

	[Fact]
	public void Room016TapsTheStonesInOrder()
	{
		BuildMain();
		var room = Room(16);
		var stones = Obj("Stones", room.gameObject).AddComponent<Door016StoneController>();
		stones.controller = room;
		stones.validValue = "12";
		// The test taps the stones in the order 1, 2, 4, 3, matching validValue1.
		stones.validValue1 = "1243";
		stones.validValue2 = "1231";
		stones.switchLevelRegion = Find(room.gameObject, "SwitchLevelRegion");
		stones.stones = new Door016Stone[4];
		for (int i = 0; i < 4; i++)
		{
			var go = Obj("Stone" + (i + 1), room.gameObject, i - 1.5f, -1);
			Sprite(go, "Stone");
			Button(go, "ClickStone");
			var stone = stones.stones[i] = go.AddComponent<Door016Stone>();
			stone.value = (i + 1).ToString();
			stone.subStone = Faded("Under" + (i + 1), go);
			stone.stoneController = stones;
		}
		stones.stones[3].switcher = 1;
		Play(room);

		// A wrong stone: every stone is locked for a second, and the row starts again.
		Assert.True(Tap("Stone2"));
		// Right after a wrong stone, every stone refuses taps until a full second has passed.
		Assert.False(Tap("Stone1"));
		Host.Run(1f);
		foreach (var n in "124")
			Assert.True(Tap("Stone" + n));
		Assert.Equal(3, Hint());
		Assert.True(Tap("Stone3"));
		// The rest of ClickStone ran on the opening tap.
		Assert.Equal(1, Get<Door016Stone>("Stone3").switcher);
		// Once the room is open, the stones refuse taps.
		Assert.False(Tap("Stone1"));
		AssertOpened(16);
	}

	[Fact]
	public void Room017GathersTheAmulet()
	{
		BuildMain();
		var room = Room(17);
		var root = room.gameObject;
		var amulet = Obj("Amulet", root, 0, 1);
		var parts = amulet.AddComponent<Door017PartsController>();
		parts.controller = room;
		parts.shiny = Faded("Shiny", amulet);
		parts.switchLevelRegion = Find(root, "SwitchLevelRegion");
		parts.parts = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			parts.parts[i] = Hidden("AmuletPart" + i, amulet);
			var go = Obj("Part" + i, root, i - 2, -2);
			Sprite(go, "Part");
			Button(go, "TakePart");
			var part = go.AddComponent<Door017Part>();
			part.controller = room;
			part.item = go;
			part.amuletPart = parts.parts[i];
			part.amulet = amulet;
			part.partsController = parts;
		}
		var stone = Obj("AmuletStone", root, -2, -2);
		Sprite(stone, "Stone", "Cracked_stone");
		Button(stone, "HitAmuletStone");
		var hit = stone.AddComponent<Door017AmuletStone>();
		hit.controller = room;
		hit.particles = Hidden("Particles", stone);
		hit.part = Find(root, "Part0");
		hit.part.SetActive(false);
		Item("StoneItem", root, x: 2);
		Play(room);

		// Carried but not selected: the stone holds.
		Assert.True(Tap("StoneItem"));
		Assert.True(Tap("AmuletStone"));
		Assert.False(Find("Part0").activeSelf);
		// Only the selected StoneItem cracks the stone. The hidden Part0 appears, the particles
		// show, and the sprite turns to Cracked_stone.
		Use("StoneItem", "AmuletStone");
		Assert.True(Find("Part0").activeSelf);
		Assert.True(Find("Particles").activeSelf);
		Assert.Equal(1, Get<tk2dSprite>("AmuletStone").spriteId);
		Assert.False(Tap("AmuletStone"));
		Host.Frame(); // the part's Start

		for (int i = 0; i < 5; i++)
			Assert.True(Tap("Part" + i));
		// After 1.1 s the last part has reached the amulet: AmuletPart4 shows and the loose Part4
		// hides. One more second brings Shiny to full alpha and the switch region to z -3.
		Host.Run(1.1f);
		Assert.True(Find("AmuletPart4").activeSelf);
		Assert.False(Find("Part4").activeSelf);
		Host.Run(1f);
		Assert.Equal(1f, Get<tk2dSprite>("Shiny").color.a);
		Assert.Equal(-3f, Find("SwitchLevelRegion").transform.localPosition.z);
		AssertOpened(17);
	}

	// Room 15: four butterflies to drag into the lamp; the crow drops the lamp's top.
	static RoomController BuildRoom015()
	{
		var room = Room(15);
		var root = room.gameObject;
		var lamp = Obj("Lamp", root, 0, 0.5f);
		lamp.AddComponent<Animator>();
		Button(lamp, "CheckButterfly");
		var butterflies = lamp.AddComponent<Door015ButterflyController>();
		butterflies.controller = room;
		butterflies.glow = Faded("Glow", lamp);
		butterflies.topLamp = Hidden("LampTop", lamp);
		butterflies.switchLevelRegion = Find(root, "SwitchLevelRegion");
		// The crow's item is this same TopLamp PickedItem, so the crow and the lamp share one item
		// state.
		butterflies.lampItem = Item("TopLamp", root, x: 2, y: 2).gameObject;
		var crow = Obj("Crow", root, 2, 2);
		Button(crow, "ClickCrow");
		var caw = crow.AddComponent<Door015Crow>();
		caw.item = butterflies.lampItem.GetComponent<PickedItem>();
		caw.butController = butterflies;
		butterflies.butterFly = new Door015Butterfly[4];
		for (int i = 0; i < 4; i++)
		{
			var go = Obj("Butterfly" + i, root, i - 2, -1.5f);
			var b = butterflies.butterFly[i] = go.AddComponent<Door015Butterfly>();
			// Button(go) is called with no message names, and the butterfly keeps the returned
			// tk2dUIItem.
			b.uiItem = Button(go);
			b.controller = room;
			b.lamp = lamp;
			b.glow = butterflies.glow;
			b.buttController = butterflies;
		}
		return room;
	}

	/// <summary>
	/// Creates a child that is inactive from the start, for objects a script switches on later.
	/// </summary>
	static GameObject Hidden(string name, GameObject parent)
	{
		var go = Obj(name, parent);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Creates a child whose sprite has the child's own name and alpha 0, for glows a script fades
	/// in.
	/// </summary>
	static GameObject Faded(string name, GameObject parent)
	{
		var go = Obj(name, parent);
		Sprite(go, name).color = new Color(1, 1, 1, 0);
		return go;
	}

}
