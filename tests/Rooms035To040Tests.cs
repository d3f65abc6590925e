/*
 * Assembles each puzzle room from 35 to 40 in a test scene and plays it through to the opened
 * door. Each test follows the same order: BuildMain, Room(n), then the puzzle objects are built
 * under the room with Obj, Sprite, Button and Item and their fields are wired. Only then is Play
 * called, and input is driven through Tap, Use, Drag, Input.acceleration, Input.mousePosition and
 * Host frames or timed runs. Objects are read back by name with Get and Find. The Hint values the
 * tests assert show how each puzzle's hint step advances.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameScene;
using static RoomTest;

public class Rooms035To040Tests
{
	[Fact]
	public void Room35BallPlacedAndTiltedIntoTheEndPortal()
	{
		BuildMain();
		var room = Room(35);
		var maze = Obj("Maze", room.gameObject);
		// The item sits at (-2, 2), the same spot as MazeBall below, so the ball shows up where
		// the item lay once it is used.
		var item = Item("Ball", maze, true, -2, 2).gameObject;
		var ballItem = item.AddComponent<Door035BallItem>();
		ballItem.controller = room;
		ballItem.ballWrapper = maze;
		var ballObj = Obj("MazeBall", maze, -2, 2);
		// The maze ball starts fully transparent and kinematic; the asserts after the first Use
		// expect alpha 1 and a dynamic body.
		Sprite(ballObj, "Ball").color = new Color(1, 1, 1, 0);
		ballObj.AddComponent<Rigidbody2D>().isKinematic = true;
		Button(ballObj, "ClickBall");
		ballObj.AddComponent<Collider2D>();
		var ball = ballObj.AddComponent<Door035Ball>();
		ball.controller = room;
		ball.ballItem = item;
		var end = Obj("EndPortal", maze, 2, -2).AddComponent<Door035EndPortal>();
		end.controller = room;
		end.pipes = Obj("Pipes", room.gameObject);
		end.smoke = Obj("Smoke", end.gameObject).AddComponent<ParticleSystem>();
		Obj("WrongPortal", maze, 2, 2).AddComponent<Door035WrongPortal>();

		Play(room);
		var body = Get<Rigidbody2D>("MazeBall");
		var collider = Get<Collider2D>("MazeBall");
		Assert.True(body.isKinematic);
		Assert.True(Tap("Ball"));
		Assert.True(Use("Ball", "MazeBall"));
		Host.Run(0.6f);
		Assert.False(body.isKinematic);
		Assert.Equal(1f, Get<tk2dSprite>("MazeBall").color.a);
		// Using the ball must take it out of the inventory; cell 0 is the only cell this test
		// places anything in.
		Assert.Null(Manager.GetInventoryController().cells[0].item);

		// Rolled into a wrong portal: the ball goes back and its item shows again, to be picked up anew.
		Input.acceleration = new Vector3(0.5f, 0.3f, 0);
		// One frame lets the tilt be read before the trigger is fired by hand; the contact is
		// never left to physics.
		Host.Frame();
		Host.Trigger(Find("WrongPortal"), collider);
		Host.Run(0.6f);
		Assert.True(body.isKinematic);
		Assert.Equal(1f, Get<tk2dSprite>("Ball").color.a);

		Assert.True(Tap("Ball"));
		Assert.True(Use("Ball", "MazeBall"));
		Host.Run(0.6f);
		// This tilt points toward the end portal at (2, -2), down and to the right of the ball's
		// start at (-2, 2).
		Input.acceleration = new Vector3(0.5f, -0.5f, 0);
		Host.Frame();
		Host.Trigger(Find("EndPortal"), collider);
		Host.Run(0.6f);
		Assert.False(Find("MazeBall").activeSelf);
		AssertOpened(35);
	}

	[Fact]
	public void Room36ButtonsInTheOrderOfValidValue()
	{
		BuildMain();
		var room = Room(36);
		var board = Obj("Board", room.gameObject);
		var cells = new Door036Cell[8];
		var gems = new Door036Crystall[8];
		// A ring of 8 cells; gems[i] belongs in cells[i]. Button 1 turns the ring one step, button 2 swaps cells 0 and 1.
		int[] start = { 3, 2, 4, 5, 6, 7, 0, 1 };
		for (int i = 0; i < 8; i++)
			cells[i] = Obj("Slot" + i, board, i < 4 ? i : 7 - i, i < 4 ? 0 : -1).AddComponent<Door036Cell>();
		for (int i = 0; i < 8; i++)
		{
			var gem = gems[start[i]] = Obj("Gem" + start[i], board, cells[i].transform.localPosition.x, cells[i].transform.localPosition.y).AddComponent<Door036Crystall>();
			Sprite(gem.gameObject, "Gem", "White_gem_active");
			cells[i].currentCrystall = gem;
			cells[i].nextCell = new[] { cells[(i + 1) % 8] };
		}
		for (int i = 0; i < 8; i++) cells[i].correctCrystall = gems[i];
		// Button b reads nextCell[moveTo = b], so the two-entry arrays for cells 0 and 1 send
		// their gems forward for button 1 and across for button 2.
		cells[0].nextCell = new[] { cells[1], cells[1] };
		cells[1].nextCell = new[] { cells[2], cells[0] };
		var order = Obj("Order", room.gameObject).AddComponent<Door036Tutorial>();
		order.controller = room;
		order.validValue = "211";
		var ctl = board.AddComponent<Door036CellController>();
		ctl.cells = cells;
		ctl.crystals = gems;
		ctl.controller = room;
		ctl.tutorial = order;
		ctl.value = "0";
		ctl.locker = Obj("Locker", room.gameObject, 0, 2);
		Sprite(ctl.locker, "Skull_lock", "Skull_lock_broken");
		ctl.reset = Obj("Reset", room.gameObject, 3, -3);
		Sprite(ctl.reset, "Reset");
		Button(ctl.reset, "Reset", target: board);
		ctl.buttons = new Collider[2];
		for (int b = 0; b < 2; b++)
		{
			var go = Obj("Button" + (b + 1), room.gameObject, b, -3);
			var button = go.AddComponent<Door036Button>();
			button.cells = b == 0 ? cells : new[] { cells[0], cells[1] };
			// moveTo selects which nextCell entry this button uses; value is the digit compared
			// against validValue.
			button.moveTo = b;
			button.value = (b + 1).ToString();
			button.cellController = ctl;
			button.controller = room;
			button.tutorial = order;
			ctl.buttons[b] = Button(go, "ClickButton").GetComponent<Collider>();
		}

		Play(room);
		// Out of order: the crystals move, the hint goes back to the first button, Reset restores the board.
		Assert.True(Tap("Button1"));
		// The hint equals the next digit of validValue that is expected, and goes back to 2 after
		// a wrong press.
		Assert.Equal(2, Hint());
		Assert.True(Find("Gem3").transform.localPosition == Find("Slot1").transform.localPosition);
		Assert.True(Tap("Reset"));
		Assert.True(Find("Gem3").transform.localPosition == Find("Slot0").transform.localPosition);
		Assert.Equal(2, Hint());

		Assert.True(Tap("Button2"));
		Assert.Equal(1, Hint());
		Taps("Button1", 2);
		Assert.Equal(0, Hint());
		// Index 1 is "White_gem_active", the second sprite name passed for each gem, so a solved
		// board switches every gem to it.
		Assert.Equal(1, Get<tk2dSprite>("Gem5").spriteId);
		// Once solved, the buttons no longer accept taps.
		Assert.False(Tap("Button1"));
		Host.Run(1.1f);
		// spriteId 1 is "Skull_lock_broken".
		Assert.Equal(1, Get<tk2dSprite>("Locker").spriteId);
		AssertOpened(36);
	}

	[Fact]
	public void Room37ShakeSlideThePartsAndUseTheKey()
	{
		BuildMain();
		var room = Room(37);
		var root = room.gameObject;
		var slides = Obj("Slides", root).AddComponent<Door037Tutorial>();
		slides.controller = room;
		var parts = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// The parts stack from y = -1.5 to 0.5 in steps of 0.5. Each one starts transparent
			// and has its collider off until the shake.
			parts[i] = Obj("Part" + (i + 1), root, 0, -1.5f + 0.5f * i);
			Sprite(parts[i], "Part").color = new Color(1, 1, 1, 0);
			var slide = parts[i].AddComponent<Door037SlidePart>();
			slide.uiItem = Button(parts[i], colliderOn: false);
			slide.controller = room;
			slide.tutorial = slides;
		}
		slides.parts = parts.Select(p => p.GetComponent<Collider>()).ToArray();
		var key = Item("Key", root, true, 2, -2);
		// The key cannot be picked up until the shake enables its collider.
		key.GetComponent<Collider>().enabled = false;
		var crystal = Obj("Crystal", root, 0, 2);
		Sprite(crystal, "Crystal");
		var shake = crystal.AddComponent<Door037ShakePhone>();
		shake.controller = room;
		shake.cryParts = parts;
		shake.leftChain = Obj("LeftChain", root, -1, 2);
		shake.rightChain = Obj("RightChain", root, 1, 2);
		shake.key = key.gameObject;
		room.door.gameObject.AddComponent<Door037OpenDoor>().controller = room;
		Button(room.door.gameObject, "ClickDoor");

		Play(room);
		Assert.False(Get<Collider>("Key").enabled);
		// A strong tilt held for one second counts as the shake. It raises the hint to 2 and turns
		// the key's collider on.
		Input.acceleration = new Vector3(1.5f, 1.2f, -1);
		Host.Run(1f);
		Assert.Equal(2, Hint());
		Assert.True(Get<Collider>("Key").enabled);

		// Slid less than 0.8: the part stays in play.
		Drag("Part1", new Vector2(0.5f, Find("Part1").transform.position.y));
		Assert.True(Get<Collider>("Part1").enabled);
		Assert.Equal(2, Hint());
		for (int i = 1; i <= 5; i++)
		{
			// Odd parts are dragged 1.4 to the right and even parts 1.4 to the left. This is past
			// the 0.8 threshold, so each part leaves play.
			Drag("Part" + i, new Vector2(i % 2 == 0 ? -1.4f : 1.4f, Find("Part" + i).transform.position.y));
			Assert.False(Get<Collider>("Part" + i).enabled);
			if (i == 3) Assert.Equal(3, Hint());
		}
		Assert.Equal(4, Hint());

		Assert.True(Tap("Key"));
		Assert.True(Use("Key", "Door"));
		Assert.Equal(0, Hint());
		AssertOpened(37);
	}

	[Fact]
	public void Room38OpenTheLockAndSetItsCode()
	{
		BuildMain();
		var room = Room(38);
		var root = room.gameObject;
		var digits = Enumerable.Range(0, 10).Select(d => d.ToString()).ToArray();
		var lockObj = Obj("Lock", root, 0, 6);
		// The lock starts off screen at y 6 with its collider disabled; ShowLock brings it down to
		// y 0 within the 1.1 s run.
		lockObj.AddComponent<Collider>().enabled = false;
		var lockCtl = lockObj.AddComponent<Door038LockController>();
		lockCtl.controller = room;
		lockCtl.numbers = new Door038Number[3];
		for (int i = 0; i < 3; i++)
		{
			var go = Obj("Number" + (i + 1), lockObj, i - 1, 0);
			// Every dial and every ball digit uses the ten sprites "0" to "9", so a spriteId is
			// the digit shown.
			Sprite(go, digits);
			Button(go, "ChangeNumber");
			lockCtl.numbers[i] = go.AddComponent<Door038Number>();
			lockCtl.numbers[i].lockController = lockCtl;
		}
		var ballObj = Obj("Ball", root, 0, -1);
		lockCtl.ball = Button(ballObj, onDown: "OnDown", onRelease: "OnRelease").GetComponent<Collider>();
		var ball = ballObj.AddComponent<Door038Ball>();
		ball.number1 = Obj("Digit1", ballObj, -0.5f, 0);
		ball.number2 = Obj("Digit2", ballObj, 0, 0);
		ball.number3 = Obj("Digit3", ballObj, 0.5f, 0);
		foreach (var d in new[] { ball.number1, ball.number2, ball.number3 }) Sprite(d, digits).color = new Color(1, 1, 1, 0);
		Button(Obj("LockIcon", root, 2, -2), "ShowLock", target: lockObj);

		Play(room);
		Assert.True(Tap("LockIcon"));
		Host.Run(1.1f);
		Assert.Equal(0f, Find("Lock").transform.localPosition.y, 3);
		Assert.Equal(2, Hint());

		// The asserts fit dials that start on 1 and step up by one per tap, wrapping after 9. Four
		// taps put Number1 on 5, and 5 + 1 + 9 = 15 wraps back to 5. Number2 goes 1 + 9 = 10 to 0,
		// and Number3 goes 1 + 2 = 3, giving the code 503.
		Taps("Number1", 4);
		Assert.Equal(3, Hint());
		// One turn too far: the first dial is wrong again.
		Taps("Number1", 1);
		Assert.Equal(2, Hint());
		Taps("Number1", 9);
		Taps("Number2", 9);
		Assert.Equal(4, Hint());
		Taps("Number3", 2);
		Assert.Equal(0, Hint());
		Assert.Equal(new[] { 5, 0, 3 }, new[] { "Number1", "Number2", "Number3" }.Select(n => Get<tk2dSprite>(n).spriteId));
		// A solved lock disables the ball's collider and stops the dials from taking taps.
		Assert.False(Get<Collider>("Ball").enabled);
		Assert.False(Tap("Number3"));
		Host.Run(1.1f);
		AssertOpened(38);
	}

	/// <summary>
	/// Moves the mouse back and forth between x 0 and 1 at a fixed height, one step per frame, so
	/// that a held press becomes a run of side-to-side swipes.
	/// </summary>
	static void Sweep(float y, int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Input.mousePosition = new Vector3(i % 2, y, 0);
			Host.Frame();
		}
	}

	[Fact]
	public void Room39SwipeAcrossTheGoblinUntilItDies()
	{
		BuildMain();
		var room = Room(39);
		var go = Obj("Goblin", room.gameObject);
		go.AddComponent<Animator>();
		Button(go, onDown: "OnDown", onRelease: "OnRelease");
		var goblin = go.AddComponent<Door039Goblin>();
		goblin.controller = room;
		// The head sits at y 0.8, so the sweep at 1.8 passes above it, while the one at 0.5
		// crosses the goblin.
		goblin.goblinParts = new[] { Obj("Head", go, 0, 0.8f), Obj("Body", go) };
		foreach (var part in goblin.goblinParts) Sprite(part, part.name);
		var hp = goblin.healthController = Obj("HP", room.gameObject, 0, 2.5f).AddComponent<Door039HP>();
		hp.HPscale = Obj("HPScale", hp.gameObject);
		hp.goblin = goblin;

		Play(room);
		// HP is fetched again by name after Play instead of using the reference from the build
		// step.
		hp = Get<Door039HP>("HP");
		Assert.True(tk2dUIManager.Press(Get<tk2dUIItem>("Goblin"), Find("Goblin").transform.position));
		// Swipes above the band do no harm.
		Sweep(1.8f, 60);
		Assert.Equal(100f, hp.HP);
		Sweep(0.5f, 300);
		tk2dUIManager.Release();
		// 300 frames at y 0.5 are enough to bring HP from 100 to zero; the goblin then loses its
		// collider and its parts are hidden.
		Assert.True(hp.isDeath);
		Assert.False(Get<Collider>("Goblin").enabled);
		Assert.False(Find("Head").activeSelf);
		AssertOpened(39);
	}

	/// <summary>
	/// Presses at the tile's own position, moves the mouse by (dx, dy) and releases. The 0.6 s run
	/// lets the tile finish its move before the next swipe or assert.
	/// </summary>
	static void Swipe(string tile, float dx, float dy)
	{
		var item = Get<tk2dUIItem>(tile);
		Vector3 from = item.transform.position;
		Input.mousePosition = from;
		Assert.True(tk2dUIManager.Press(item, from));
		Input.mousePosition = from + new Vector3(dx, dy, 0);
		tk2dUIManager.Release();
		Host.Run(0.6f);
	}

	/// <summary>
	/// Compares world positions exactly, so a tile counts as placed only when its move has fully
	/// ended.
	/// </summary>
	static bool At(string tile, string cell)
	{
		return Find(tile).transform.position == Find(cell).transform.position;
	}

	[Fact]
	public void Room40FifteenPuzzleShowsTheHelpGirl()
	{
		BuildMain();
		var room = Room(40);
		var root = room.gameObject;
		room.tutorialAnimator.transform.localPosition = Vector3.zero;
		var board = Obj("Board", root, -1.5f, 1.5f);
		var ctl = board.AddComponent<Door040CellController>();
		ctl.controller = room;
		ctl.a = new[] { 9, 13, 14, 15 };
		ctl.cells = new Door040Cell[16];
		var tiles = new Door040Item[15];
		// Slot 10 starts empty, and tiles 11 and 10 are out of place in slots 9 and 13. The hinted
		// path a = 9, 13, 14, 15 moves 11 right, 10 up, 14 left and 15 left, which leaves slot 15
		// empty for Part16.
		int[] start = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 11, 0, 12, 13, 10, 14, 15 };
		for (int i = 0; i < 16; i++)
		{
			// Slot i is at column i % 4 and row -(i / 4) under a board offset to (-1.5, 1.5), so
			// slot 10 is column 2, row -2.
			var cell = ctl.cells[i] = Obj("Slot" + i, board, i % 4, -(i / 4)).AddComponent<Door040Cell>();
			if (start[i] == 0) continue;
			var t = Obj("Part" + start[i], board, i % 4, -(i / 4));
			Sprite(t, t.name);
			var tile = cell.currentElement = tiles[start[i] - 1] = t.AddComponent<Door040Item>();
			tile.uiItem = Button(t);
			tile.cellController = ctl;
		}
		// Slot i requires tile i + 1. Slot 15 has no required tile and is filled only by Part16.
		for (int i = 0; i < 15; i++) ctl.cells[i].requiredElement = tiles[i];
		ctl.part16 = Obj("Part16", board, 3, -3);
		Sprite(ctl.part16, "Part16").color = new Color(1, 1, 1, 0);
		ctl.back = Obj("Back", board);
		Sprite(ctl.back, "Back");
		ctl.touch = Obj("Touch", root);
		ctl.reset = Obj("Reset", root, 3, -4);
		var reset = ctl.reset.AddComponent<Door040Reset>();
		reset.cellController = ctl;
		reset.itemsController = tiles;
		Button(ctl.reset, "Reset");
		ctl.beggar = Obj("Beggar", root).AddComponent<TutorialHelpGirlActivator>();
		ctl.beggar.helpGirl = Obj("HelpGirl", ctl.beggar.gameObject);
		ctl.beggar.helpGirl.SetActive(false);

		Play(room);
		// Off the hinted path: the hint points at Reset, which puts the tiles back and restarts the hint.
		Swipe("Part7", 0, -1);
		// Part7 moving down from slot 6 into the empty slot 10 is off the hinted path, so the
		// touch marker moves to Reset.
		Assert.True(At("Part7", "Slot10"));
		Assert.True(At("Touch", "Reset"));
		Assert.True(Tap("Reset"));
		Assert.True(At("Part7", "Slot6"));
		Assert.True(At("Touch", "Slot9"));

		// A detour of two moves, then the four of `a`: the fifth and sixth moves come after more moves than `a` holds.
		Swipe("Part7", 0, -1);
		Swipe("Part7", 0, 1);
		Swipe("Part11", 1, 0);
		Swipe("Part10", 0, 1);
		Swipe("Part14", -1, 0);
		Assert.True(At("Part14", "Slot13"));
		Swipe("Part15", -1, 0);
		Assert.True(At("Part15", "Slot14"));
		// After the last tile is placed, the 2.6 s run must reveal the help girl and the door.
		// Saved(41) then checks the progress recorded for the next room.
		Host.Run(2.6f);
		Assert.True(Find("HelpGirl").activeSelf);
		Assert.True(Find("Door").activeSelf);
		Saved(41);
	}
}
