/*
 * Builds and plays rooms 18 to 21, whose puzzles need the most wiring: digit wheels on sliding
 * locks, a chain of crafted items, a 15-tile sliding puzzle replayed from a fixed move list, and
 * gems uncovered by tilt, drag and item uses. The room builders use Add<T> to set every script
 * field the door code reads. The tests follow each solution while checking positions, sprite ids,
 * item states and Hint() frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameScene;
using static RoomTest;

public class Rooms018To021Tests
{
	/// <summary>
	/// Obj makes the child at (x, y) under parent, and the new component is added to that child and
	/// returned.
	/// </summary>
	static T Add<T>(GameObject parent, string name, float x = 0, float y = 0) where T : Component, new()
	{
		return Obj(name, parent, x, y).AddComponent<T>();
	}

	// Room 18: two sliding locks of three digit wheels; a tap on a hidden lock slides it out, on the shown one back.
	static RoomController BuildRoom018()
	{
		var room = Room(18);
		var ctrl = Add<Door018LockController>(room.gameObject, "Locks");
		ctrl.controller = room;
		ctrl.leftLock = Lock018(room, ctrl, "LeftLock", -3);
		ctrl.rightLock = Lock018(room, ctrl, "RightLock", 3);
		// Both locks share a single array holding both lock objects.
		ctrl.leftLock.locks = ctrl.rightLock.locks = new[] { ctrl.leftLock.gameObject, ctrl.rightLock.gameObject };
		ctrl.butterfly = new[] { true, false }.Select((alike, i) =>
		{
			var b = Add<Door018Butterfly>(room.gameObject, "Butterfly" + i, i * 2 - 1, 2);
			Sprite(b.gameObject, "Butterfly");
			b.but = Obj("ButterflyUp" + i, b.gameObject);
			Sprite(b.but, "ButterflyUp").color = new Color(1, 1, 1, 0);
			// Each butterfly starts fully visible, with its raised sprite at alpha 0; only the
			// first is marked alike.
			b.alpha = 1;
			b.isAlike = alike;
			b.posTo = new Vector3(6, 4, 0);
			return b;
		}).ToArray();
		return room;
	}

	static Door018Lock Lock018(RoomController room, Door018LockController ctrl, string name, int toPos)
	{
		var l = Add<Door018Lock>(room.gameObject, name, toPos);
		l.lockController = ctrl;
		l.toPos = toPos;
		l.controller = room;
		Button(l.gameObject, "HideLock", "ShowLock");
		l.numbers = Enumerable.Range(0, 3).Select(i =>
		{
			var n = Add<Door018Number>(l.gameObject, name + i, i - 1);
			n.lockController = ctrl;
			// The wheels' sprites are named 0 to 9, so a sprite id equals the digit shown.
			Sprite(n.gameObject, Enumerable.Range(0, 10).Select(d => d.ToString()).ToArray());
			// The wheels' colliders start off, which is why LeftLock0 refuses the first tap before
			// its lock has slid out.
			Button(n.gameObject, "ChangeNumber", colliderOn: false);
			return n.gameObject;
		}).ToArray();
		return l;
	}

	[Fact]
	public void Room018BothLockCodesOpenTheDoor()
	{
		var gm = BuildMain();
		Play(BuildRoom018());
		Assert.False(Tap("LeftLock0"));
		Assert.True(Tap("LeftLock"));
		// While the left lock is out, the right lock refuses the tap.
		Assert.False(Tap("RightLock"));
		Host.Run(1.1f);
		// Mistake: a wrong first digit points back at it (frame 4) and opens nothing.
		Taps("LeftLock0", 1);
		Assert.Equal(4, Hint());
		Taps("LeftLock0", 4);
		Assert.Equal(5, Hint());
		// Across the left lock's wheels, 5, 1 and 2 taps leave sprite ids 6, 2 and 3, the digits
		// checked below.
		Taps("LeftLock1", 1);
		Taps("LeftLock2", 2);
		Assert.Equal(3, Hint());
		Assert.Equal(new[] { 6, 2, 3 }, Enumerable.Range(0, 3).Select(i => Get<tk2dSprite>("LeftLock" + i).spriteId));
		Assert.True(Tap("LeftLock"));
		Host.Run(1.1f);
		// Tapped again, the left lock returns to x -3, its toPos.
		Assert.Equal(-3f, Find("LeftLock").transform.localPosition.x, 3);
		Assert.True(Find("Door").activeSelf);

		Assert.True(Tap("RightLock"));
		Host.Run(1.1f);
		Taps("RightLock0", 2);
		Taps("RightLock1", 1);
		Taps("RightLock2", 5);
		// After the right code is set, the door state is no longer 0.
		Assert.NotEqual(0, gm.GetDoorState());
		AssertOpened(18);
	}

	// Room 19: hook, then ribbon on the stake gives StakeItem; it fixes the lever, the lever goes in the lock.
	static RoomController BuildRoom019()
	{
		var room = Room(19);
		var r = room.gameObject;
		var tut = Add<Door019Tutorial>(r, "Hints");
		tut.controller = room;
		tut.hook = Item("HookItem", r, x: -3);
		tut.ribbon = Item("RedRibbonItem", r, x: -2);
		var rib = Add<Door019Ribbon>(r, "Ribbon", -2);
		rib.ribbon1 = Obj("Ribbon1", r, -2);
		rib.ribbon2 = Obj("Ribbon2", r, -2);
		var stake = Add<Door019Stake>(r, "Stake", -1);
		stake.controller = room;
		stake.tutorialController = tut;
		Button(stake.gameObject, "ClickStake");
		stake.stakeAndHook = Obj("StakeAndHook", r, -1);
		stake.stakeAndHook.SetActive(false);
		stake.stakeItem = Item("StakeItem", r, x: -1).gameObject;
		stake.stakeItem.SetActive(false);
		// The lever hotspot is the LeverItem itself: a press reaches PickedItem.Click, the click TakeLever.
		var lever = Item("LeverItem", r, false, 1);
		lever.GetComponent<tk2dUIItem>().SendMessageOnDownMethodName = "Click";
		lever.GetComponent<tk2dUIItem>().SendMessageOnClickMethodName = "TakeLever";
		lever.gameObject.AddComponent<Door019Lever>().controller = room;
		var lk = Add<Door019Lock>(r, "Lock", 2);
		lk.controller = room;
		Button(lk.gameObject, "AddedLever");
		lk.lever = Obj("Lever", r, 2);
		Sprite(lk.lever, "Lever").color = new Color(1, 1, 1, 0);
		Button(lk.lever, "OpenBridge", target: lk.gameObject);
		lk.lever.SetActive(false);
		Sprite(lk.bridgeClosed = Obj("BridgeClosed", r, 0, -2), "BridgeClosed");
		Sprite(lk.bridgeOpen = Obj("BridgeOpen", r, 0, -2), "BridgeOpen").color = new Color(1, 1, 1, 0);
		lk.switchLevelRegion = Find(r, "SwitchLevelRegion");
		return room;
	}

	[Fact]
	public void Room019StakeLeverAndBridgeOpenTheDoor()
	{
		BuildMain();
		Play(BuildRoom019());
		Assert.True(Tap("HookItem"));
		Assert.True(Tap("RedRibbonItem"));
		// Mistake: the ribbon before the hook does nothing; the hint points at the hook's cell.
		Assert.True(Use("RedRibbonItem", "Stake"));
		Host.Run(0.2f);
		Assert.False(Find("StakeItem").activeSelf);
		// The ribbon used too early stays carried in state 2, and no StakeItem appears.
		Assert.Equal(2, Get<PickedItem>("RedRibbonItem").currentState);
		Assert.Equal(1, Hint());

		Assert.True(Use("HookItem", "Stake"));
		Host.Run(0.2f);
		Assert.True(Find("StakeAndHook").activeSelf);
		Assert.True(Use("RedRibbonItem", "Stake"));
		Host.Run(0.2f);
		// The hook and then the ribbon on the stake hide the stake and leave StakeItem to pick up.
		Assert.False(Find("Stake").activeSelf);
		Assert.True(Tap("StakeItem"));
		Assert.True(Use("StakeItem", "LeverItem"));
		Host.Run(0.2f);
		// StakeItem fixes the lever, putting it in state 1 before it fits the lock.
		Assert.Equal(1, Get<PickedItem>("LeverItem").currentState);
		Assert.True(Use("LeverItem", "Lock"));
		Host.Run(0.6f);
		Assert.Equal(8, Hint());
		Assert.True(Tap("Lever"));
		Host.Run(1.3f);
		// After 1.3 s the switch region stands at (0.15, 0.65, 0).
		Assert.True(Find("SwitchLevelRegion").transform.localPosition == new Vector3(0.15f, 0.65f, 0));
		AssertOpened(19);
	}

	// Room 20: the hint's 46 moves (source cells), from cell 8 empty to cell 15 empty.
	static readonly int[] Path020 = { 12, 13, 9, 5, 1, 0, 4, 8, 12, 13, 14, 10, 6, 5, 1, 0, 4, 5, 9, 8, 12, 13, 9,
		5, 6, 10, 14, 13, 9, 5, 6, 10, 9, 13, 14, 10, 6, 5, 9, 10, 14, 13, 9, 10, 11, 15 };

	static RoomController BuildRoom020()
	{
		var room = Room(20);
		var r = room.gameObject;
		room.tutorialAnimator.transform.localPosition = Vector3.zero;
		var ctrl = Add<Door020CellController>(r, "Puzzle");
		ctrl.controller = room;
		ctrl.a = Path020;
		var frame = Obj("Frame", r, 0, 5.5f);
		frame.AddComponent<Collider>();
		// Tiles Element1 to Element15 belong in cells 0 to 14 in order, and cell 15 requires
		// nothing.
		var tiles = Enumerable.Range(1, 15).Select(i => Add<Door020Item>(frame, "Element" + i)).ToArray();
		// The start layout is the solved board with the hint's moves undone.
		var board = tiles.Concat(new Door020Item[] { null }).ToArray();
		// Runs the moves backwards. Move k slid the tile in Path020[k] into the empty cell, which
		// is 8 for k 0 and Path020[k - 1] after that. Undoing a move puts that tile back and
		// empties its target again. Starting from the solved board, the last move (15 into 11) is
		// undone first, and the loop ends with only cell 8 empty.
		for (int k = Path020.Length - 1; k >= 0; k--)
		{
			int to = k == 0 ? 8 : Path020[k - 1];
			board[Path020[k]] = board[to];
			board[to] = null;
		}
		ctrl.cells = Enumerable.Range(0, 16).Select(i =>
		{
			// Cells fill row by row from the top left: cell i sits at x i % 4 - 1.5 and y 1.5 - i
			// / 4, using integer division. Cell 8 is at (-1.5, -0.5) and cell 15 at (1.5, -1.5),
			// where Item16 also sits.
			var c = Add<Door020Cell>(frame, "Slot" + i, i % 4 - 1.5f, 1.5f - i / 4);
			c.requiredElement = i < 15 ? tiles[i] : null;
			c.currentElement = board[i];
			if (board[i] != null) board[i].transform.localPosition = c.transform.localPosition;
			return c;
		}).ToArray();
		foreach (var t in tiles)
		{
			t.cellController = ctrl;
			Button(t.gameObject, onDown: "OnDown", onRelease: "OnRelease");
		}
		ctrl.item16 = Obj("Item16", frame, 1.5f, -1.5f);
		ctrl.item16.SetActive(false);
		ctrl.touch = Obj("Touch", r);
		var reset = Add<Door020Reset>(r, "Reset", 2.5f, -4);
		ctrl.reset = reset.gameObject;
		reset.cellController = ctrl;
		reset.itemsController = tiles;
		reset.frame = frame;
		Sprite(reset.framePic = Obj("FramePic", frame), "FramePic");
		Sprite(reset.button = Obj("Button", r, -2.5f, -4), "Show_Puzzle", "Complete_Puzzle");
		Button(reset.button, "ShowFrame", target: reset.gameObject);
		Button(reset.gameObject, "Reset");
		return room;
	}

	// A swipe of the tile in cell `from` toward cell `to`, then the half-second move.
	static void Swipe(Door020Cell[] cells, int from, int to)
	{
		Vector3 p = cells[from].currentElement.transform.position;
		Input.mousePosition = p;
		Assert.True(tk2dUIManager.Press(cells[from].currentElement.GetComponent<tk2dUIItem>(), p));
		// The pointer is released halfway toward the target cell, which gives the swipe its
		// direction; the move then has 0.55 s to finish.
		Input.mousePosition = p + (cells[to].transform.position - cells[from].transform.position) * 0.5f;
		tk2dUIManager.Release();
		Host.Run(0.55f);
	}

	[Fact]
	public void Room020SlidingPuzzleWithResetOpensTheDoor()
	{
		BuildMain();
		Play(BuildRoom020());
		var cells = Get<Door020CellController>("Puzzle").cells;
		Assert.True(Tap("Button"));
		Host.Run(0.6f);
		Assert.Equal(0.7f, Find("Frame").transform.localPosition.y, 3);
		var touch = Find("Touch").transform;
		Assert.True(Tap("Reset"));
		// Reset places the touch pointer on cell 12, the source of the first scripted move.
		Assert.True(touch.position == cells[12].transform.position);
		// Mistake: a move off the hint's script parks the pointer on Reset; Reset puts the board back.
		var moved = cells[4].currentElement;
		Swipe(cells, 4, 8);
		Assert.Same(moved, cells[8].currentElement);
		Assert.True(touch.position == Find("Reset").transform.position);
		Assert.True(Tap("Reset"));
		Assert.Same(moved, cells[4].currentElement);
		Assert.Null(cells[8].currentElement);
		Assert.True(moved.transform.position == cells[4].transform.position);
		Assert.True(touch.position == cells[12].transform.position);

		// Replays all 46 moves in order. Each move slides the tile from Path020[k] into the cell
		// emptied by the previous move, starting with cell 8.
		for (int k = 0; k < Path020.Length; k++) Swipe(cells, Path020[k], k == 0 ? 8 : Path020[k - 1]);
		// Solving the puzzle hides the pointer and shows Item16. The Button sprite turns to
		// Complete_Puzzle after a second.
		Assert.False(Find("Touch").activeSelf);
		Assert.True(Find("Item16").activeSelf);
		Host.Run(1f);
		Assert.Equal(1, Get<tk2dSprite>("Button").spriteId);
		Host.Run(1.05f);
		AssertOpened(20);
	}

	// Room 21: four gems, uncovered by a tilt, the basket, the hammer on the stone and the knife on the dummy.
	static RoomController BuildRoom021()
	{
		var room = Room(21);
		var r = room.gameObject;
		var tut = Add<Door021Tutorial>(r, "Hints");
		tut.controller = room;
		var ctrl = Add<Door021StoneController>(r, "Gems");
		ctrl.controller = room;
		ctrl.tutorialController = tut;
		// Each gem starts on the spot of the object that hides it: the pijlet, basket, stone and
		// dummy are built at these same x and y values.
		var spots = new[] { new Vector3(1.35f, -1, 0), new Vector3(1.8f, -2, 0), new Vector3(-2, 0, 0), new Vector3(-3.5f, 0, 0) };
		ctrl.gems = new[] { "Green", "White", "Blue", "Red" }.Select((n, i) =>
		{
			var g = Add<Door021Gem>(r, n, spots[i].x, spots[i].y);
			Sprite(g.gameObject, n);
			Button(g.gameObject, "ClickGemItem");
			// The gems' target positions line the four up at y 2, from x -0.6 to 0.6 in 0.4 steps.
			g.gem = new Vector3(i * 0.4f - 0.6f, 2, 0);
			g.stoneController = ctrl;
			g.controller = room;
			return g;
		}).ToArray();
		tut.green = ctrl.gems[0].gameObject;
		tut.white = ctrl.gems[1].gameObject;
		tut.blue = ctrl.gems[2].gameObject;
		tut.red = ctrl.gems[3].gameObject;
		var pijlet = Add<Door021TillPijlet>(r, "Pijlet", 1.35f, -1);
		pijlet.tutorialController = tut;
		tut.pijlet = pijlet.gameObject;
		var basket = Add<Door021Slide>(r, "Basket", 1.8f, -2);
		basket.uiItem = Button(basket.gameObject);
		basket.controller = room;
		basket.tutorialController = tut;
		tut.basket = basket.gameObject;
		var stone = Add<Door021Stone>(r, "Stone", -2);
		Sprite(stone.gameObject, "Stone");
		Button(stone.gameObject, "HitStone");
		stone.controller = room;
		stone.tutorialController = tut;
		stone.gem = tut.blue;
		Sprite(stone.crashStone = Obj("CrashStone", r, -2), "CrashStone").color = new Color(1, 1, 1, 0);
		(stone.particles = Obj("StoneDust", r, -2)).SetActive(false);
		var dummy = Add<Door021Dummy>(r, "Dummy", -3.5f);
		Button(dummy.gameObject, "ClickDummy");
		dummy.controller = room;
		dummy.tutorialController = tut;
		dummy.gem = tut.red;
		Sprite(dummy.cover = Obj("Cover", r, -3.5f), "Cover").color = new Color(1, 1, 1, 0);
		(dummy.particles = Obj("Cotton", r, -3.5f)).SetActive(false);
		tut.stone = stone.gameObject;
		tut.dummy = dummy.gameObject;
		tut.hummer = Item("Hummer", r, x: 3, y: 2);
		tut.knife = Item("Knife", r, x: 3.5f, y: 2);
		return room;
	}

	[Fact]
	public void Room021FourGemsOpenTheDoor()
	{
		BuildMain();
		Play(BuildRoom021());
		// Mistake: a tilt broken for more than 0.5 s starts its count again.
		var tilt = new Vector3(0.5f, 0, 0);
		Input.acceleration = tilt;
		Host.Run(1f);
		Input.acceleration = Vector3.zero;
		Host.Run(0.6f);
		Input.acceleration = tilt;
		Host.Run(1f);
		// The first 1 s tilt was broken for 0.6 s, so 1 s into the second tilt the pijlet has not
		// moved. After 0.6 s more, 1.6 s without a break, it has moved to x 2 and the hint to
		// frame 4.
		Assert.Equal(1.35f, Find("Pijlet").transform.localPosition.x, 3);
		Host.Run(0.6f);
		Input.acceleration = Vector3.zero;
		Host.Run(0.6f);
		Assert.Equal(2f, Find("Pijlet").transform.localPosition.x, 3);
		Assert.Equal(4, Hint());
		Assert.True(Tap("Green"));
		Host.Run(1f);

		// Dragging the basket to x 2.5 uncovers the white gem and moves the hint to frame 6.
		Drag("Basket", new Vector2(2.5f, -1));
		Host.Run(0.6f);
		Assert.Equal(2.5f, Find("Basket").transform.localPosition.x, 3);
		Assert.Equal(6, Hint());
		Assert.True(Tap("White"));
		Host.Run(1f);

		Assert.True(Tap("Hummer"));
		Assert.True(Tap("Knife"));
		// The hammer on the stone frees the blue gem (hint 8), and later the knife on the dummy
		// frees the red one (hint 10).
		Assert.True(Use("Hummer", "Stone"));
		Assert.Equal(8, Hint());
		Assert.True(Tap("Blue"));
		Host.Run(1f);
		Assert.True(Use("Knife", "Dummy"));
		Assert.Equal(10, Hint());
		Assert.True(Tap("Red"));
		Host.Run(1.2f);
		AssertOpened(21);
	}
}
