/*
 * Builds rooms 3 to 7 from plain GameObjects wired to their door scripts, plays each in the main
 * scene and walks it from a first mistake to an opened door. Each builder takes the empty room
 * from Room(n), adds puzzle objects with Obj, Sprite, Button and Item, and fills the script fields
 * by hand. The tests then tap, drag and use items, reading Hint() for the tutorial frame each step
 * should show, and end with AssertOpened.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameScene;
using static RoomTest;

public class Rooms003To007Tests
{
	[Fact]
	public void Room003WoodDraggedRightClampsAndTheDoorStaysShut()
	{
		BuildMain();
		Play(BuildRoom003());

		// Dragged far to the right, the wood stops at x 0.3, which does not free the door: the
		// door refuses the tap, and LastOpenedRoomID still reads 1.
		Drag("Wood", new Vector2(3f, 1.2f));
		Assert.Equal(0.3f, Find("Wood").transform.localPosition.x, 3);
		Assert.False(Tap("Door"));
		Assert.NotEqual(2, Hint());
		Assert.Equal(1, PlayerPrefs.GetInt("LastOpenedRoomID", 1));
		Assert.Empty(Host.Errors);
	}

	static RoomController BuildRoom004()
	{
		var room = Room(4);
		var check = Obj("Locks", room.gameObject, 0, 0.5f).AddComponent<Door004LockController>();
		check.controller = room;
		check.locks = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The four locks sit at x -0.75, -0.25, 0.25 and 0.75. Sprite id 0 is Lock and id 1 is
			// Broken_lock.
			var go = check.locks[i] = Obj("Lock" + (i + 1), check.gameObject, i * 0.5f - 0.75f, 0);
			Sprite(go, "Lock", "Broken_lock");
			Button(go, "ClickLock");
			var lockScript = go.AddComponent<Door004Lock>();
			lockScript.controller = room;
			lockScript.lockController = check;
			lockScript.sparcles = Obj("Sparkles", go).AddComponent<ParticleSystem>();
		}
		Item("Axe", room.gameObject, true, 2, -1);
		return room;
	}

	[Fact]
	public void Room004AxeOnAllFourLocksOpensTheDoor()
	{
		var gm = BuildMain();
		Play(BuildRoom004());
		Assert.True(Tap("Axe"));

		// Mistake: a lock tapped while the Axe is carried but not selected stays whole.
		Assert.True(Tap("Lock2"));
		Assert.Equal(0, Get<tk2dSprite>("Lock2").spriteId);
		// Out of index order: lock 1 is still whole, so the hint points at it.
		Assert.True(Use("Axe", "Lock2"));
		Assert.Equal(1, Get<tk2dSprite>("Lock2").spriteId);
		Assert.False(Tap("Lock2"));
		Assert.Equal(3, Hint());

		// Each further lock moves the hint on: frame 5 after lock 1, frame 6 after lock 3, and 0
		// once all four are broken. One frame later the Axe object is gone.
		Assert.True(Use("Axe", "Lock1"));
		Assert.Equal(5, Hint());
		Assert.True(Use("Axe", "Lock3"));
		Assert.Equal(6, Hint());
		Assert.True(Use("Axe", "Lock4"));
		Assert.Equal(0, Hint());
		Host.Frame();
		Assert.True(Find("Axe") == null);
		AssertOpened(4);
	}

	static RoomController BuildRoom005()
	{
		var room = Room(5);
		var gate = Obj("Gate", room.gameObject, 0, 0.2f);
		// The gate's collider starts off, so taps on it fail until the dog has been driven away.
		Button(gate, "ClosedDoor", colliderOn: false);
		var door = gate.AddComponent<Door005Door>();
		door.controller = room;
		door.switchLevelRegion = Find(room.gameObject, "SwitchLevelRegion");
		var dogObj = Obj("Dog", room.gameObject, -1, -1);
		Button(dogObj, "ClickDog");
		var dog = dogObj.AddComponent<Door005Dog>();
		dog.controller = room;
		dog.door = gate;
		dog.cage = Obj("Cage", room.gameObject, -1, -1);
		Sprite(dog.cage, "Cage", "Dog_in_cage");
		var torch = Item("Torch", room.gameObject, true, 1.5f, -1);
		torch.gameObject.AddComponent<ParticleSystem>();
		torch.gameObject.AddComponent<Door005Tourch>();
		torch.GetComponent<tk2dUIItem>().SendMessageOnReleaseMethodName = "OnRelease";
		return room;
	}

	[Fact]
	public void Room005TorchOnTheDogThenTheDoorOpensIt()
	{
		var gm = BuildMain();
		Play(BuildRoom005());
		Assert.True(Tap("Torch"));
		Assert.False(Tap("Gate"));

		// Mistake: the dog tapped without the Torch selected stays, and the door stays shut.
		Assert.True(Tap("Dog"));
		Assert.True(Find("Dog").activeSelf);
		Assert.False(Tap("Gate"));

		Assert.True(Use("Torch", "Dog"));
		Assert.False(Find("Dog").activeSelf);
		Assert.Equal(4, Hint());
		Assert.Equal(1, Get<tk2dSprite>("Cage").spriteId);
		// The first tap on the freed gate succeeds and a second is refused. After 0.5 s the gate
		// has slid down to y -1.7, and the switch region has moved forward to z -3.
		Assert.True(Tap("Gate"));
		Assert.False(Tap("Gate"));
		Assert.Equal(0, Hint());
		Host.Run(0.5f);
		Assert.Equal(-1.7f, Find("Gate").transform.localPosition.y, 3);
		Assert.Equal(new Vector3(0.4f, 0, -3), Find("SwitchLevelRegion").transform.localPosition);
		Assert.True(Find("Torch") == null);
		AssertOpened(5);
	}

	static RoomController BuildRoom006()
	{
		var room = Room(6);
		var handle = Obj("Handle", room.gameObject, 1, -1);
		Button(handle, onDown: "OnDown", onRelease: "OnRelease");
		var handler = handle.AddComponent<Door006Handler>();
		handler.controller = room;
		handler.lift = Obj("Lift", room.gameObject, 0.35f, 1.5f);
		handler.switchLevelRegion = Find(room.gameObject, "SwitchLevelRegion");
		return room;
	}

	[Fact]
	public void Room006CirclingTheHeldHandleLowersTheLiftAndOpensTheDoor()
	{
		var gm = BuildMain();
		Play(BuildRoom006());
		var pivot = Find("Handle").transform.position;
		var lift = Find("Lift").transform;
		int step = 0;
		// The pointer goes round the handle, 20 degrees a frame.
		void Turn(int frames)
		{
			for (int i = 0; i < frames; i++, step++)
			{
				// step * PI / 9 is 20 degrees per frame, so 10 frames sweep 200 degrees. The
				// asserted drop of 10 * 2 / 60, about 0.333, leaves the lift near y 1.167.
				double a = step * Math.PI / 9;
				Input.mousePosition = new Vector3(pivot.x + (float)Math.Cos(a), pivot.y + (float)Math.Sin(a), 0);
				Host.Frame();
			}
		}

		Assert.True(tk2dUIManager.Press(Get<tk2dUIItem>("Handle"), pivot));
		Turn(10);
		float y = lift.localPosition.y;
		Assert.Equal(1.5f - 10 * 2f / 60, y, 3);
		// Mistake: holding still lowers nothing; released, the lift keeps its progress.
		Host.Run(0.5f);
		Assert.Equal(y, lift.localPosition.y);
		tk2dUIManager.Release();
		Turn(5);
		Assert.Equal(y, lift.localPosition.y);

		Assert.True(tk2dUIManager.Press(Get<tk2dUIItem>("Handle"), pivot));
		// Twenty more circling frames, 30 in all, must bring the lift to y 0.7 or lower. After
		// that the handle refuses taps and the switch region stands at (0.35, -0.35, -1).
		Turn(20);
		tk2dUIManager.Release();
		Assert.True(lift.localPosition.y <= 0.7f);
		Assert.False(Tap("Handle"));
		Assert.Equal(0, Hint());
		Assert.Equal(new Vector3(0.35f, -0.35f, -1), Find("SwitchLevelRegion").transform.localPosition);
		AssertOpened(6);
	}

	// The symbols' collection: the digits "1".."9","0" have ids 4..13, so ids 10, 6, 12 are "7", "3", "9".
	static readonly string[] SymbolSprites = { "Back", "Blank", "Frame", "Mark", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0" };

	static RoomController BuildRoom007()
	{
		var room = Room(7);
		var blankObj = Obj("Blank", room.gameObject, 0, 5);
		Button(blankObj, "HideBlank", colliderOn: false);
		var blank = blankObj.AddComponent<Door007Blank>();
		blank.controller = room;
		Button(Obj("Note", room.gameObject, 1.5f, -1), "ShowBlank", target: blankObj);
		var check = Obj("Symbols", room.gameObject, 0, 0.5f).AddComponent<Door007CheckSymbol>();
		check.controller = room;
		check.blank = blank;
		check.symbol = new tk2dSprite[4];
		check.symbolItems = new tk2dSprite[4];
		for (int i = 0; i < 4; i++)
		{
			// Each symbol and its mark on the blank share the same x, from -0.6 to 0.6 in 0.4
			// steps, and the same sprite list.
			var go = Obj("Symbol" + (i + 1), check.gameObject, i * 0.4f - 0.6f, 0);
			check.symbol[i] = Sprite(go, SymbolSprites);
			Button(go, "ChangaSymbol");
			var symbol = go.AddComponent<Door007Symbol>();
			symbol.symbolController = check;
			symbol.controller = room;
			check.symbolItems[i] = Sprite(Obj("Mark" + (i + 1), blankObj, i * 0.4f - 0.6f, 0), SymbolSprites);
		}
		return room;
	}

	[Fact]
	public void Room007SymbolsTurnedToTheCodeOpenTheDoor()
	{
		var gm = BuildMain();
		Play(BuildRoom007());
		// The blank starts above the room at y 5 with its collider off. The note brings it down to
		// y 0 within a second and sets the hint to frame 2.
		Assert.False(Tap("Blank"));
		Assert.True(Tap("Note"));
		Host.Run(1f);
		Assert.Equal(0f, Find("Blank").transform.localPosition.y, 3);
		Assert.Equal(2, Hint());

		Taps("Symbol1", 7);
		Assert.Equal(3, Hint());
		// Mistake: one turn too many on the first symbol sends the hint back to it.
		Taps("Symbol1", 1);
		Assert.Equal(2, Hint());
		// Symbol1 has now had 17 taps, a full cycle of ten beyond the 7 that first set it, so it
		// is right again.
		Taps("Symbol1", 9);
		Taps("Symbol2", 3);
		Assert.Equal(4, Hint());
		Taps("Symbol3", 9);
		Assert.Equal(5, Hint());
		Taps("Symbol4", 7);
		Assert.Equal(0, Hint());
		// The marks copy the symbols' ids 10, 6, 12 and 10, which read 7, 3, 9 and 7 in
		// SymbolSprites. Once solved, the blank refuses taps and has gone back up to y 5.
		Assert.Equal(new[] { 10, 6, 12, 10 }, Enumerable.Range(1, 4).Select(i => Get<tk2dSprite>("Mark" + i).spriteId));
		Assert.False(Tap("Blank"));
		AssertOpened(7);
		Assert.Equal(5f, Find("Blank").transform.localPosition.y, 3);
	}

}
