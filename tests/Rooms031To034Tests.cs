/*
 * Runs rooms 31 to 34 as end-to-end scene tests, each room built inline. Room 31 has sliders with
 * linked stop points, room 32 a nine-part mosaic behind obstacles, room 33 a hammer and topaz
 * chain driven by tilt, and room 34 a three-dial lock. Input comes from taps, item uses, drags
 * through Raise and Slide, and Input.acceleration for tilt, while Host.Run advances time so
 * animations and timers finish. Each test first makes a wrong or early move and checks that
 * nothing advanced, then plays the solution and ends with AssertOpened.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameScene;
using static RoomTest;

public class Rooms031To034Tests
{
	[Fact]
	public void Room031SlidersAllOnTheirLastPointsOpenTheDoor()
	{
		BuildMain();
		var room = Room(31);
		var r = room.gameObject;
		var check = Obj("Handlers", r);
		var handlers = check.AddComponent<Door031CheckHandlers>();
		var tutorial = check.AddComponent<Door031Tutorial>();
		handlers.controller = tutorial.controller = room;
		handlers.tutorialController = tutorial;
		var knobs = new Door031SlideHandler[4];
		for (int i = 0; i < 4; i++)
		{
			// The tracks sit at x -3, -1, 1 and 3, and each knob starts at y -2, the bottom of its
			// range.
			var track = Obj("Track" + i, r, 2 * i - 3, 0);
			var knob = Obj("Knob" + i, track, 0, -2);
			// Sprite ids 0 to 3 are Back, Bar, Knob and Knob_active, so a plain knob reads 2 and a
			// raised one reads 3.
			Sprite(knob, "Back", "Bar", "Knob", "Knob_active");
			var k = knobs[i] = knob.AddComponent<Door031SlideHandler>();
			k.uiItem = Button(knob);
			k.controller = room;
			k.bottom = -2;
			k.top = 2;
			k.handlersController = handlers;
			// Each track has three stop points at local y -2, 0 and 2, so the first and last match
			// bottom and top.
			k.points = Enumerable.Range(0, 3).Select(j => Obj("Point" + i + j, track, 0, 2 * j - 2).transform).ToArray();
		}
		// The top point of each slider sends the next one back to its first point.
		for (int i = 0; i < 4; i++)
			for (int j = 1; j < 3; j++)
			{
				var point = knobs[i].points[j].gameObject.AddComponent<Door031Point>();
				// Only the top points of sliders 0 to 2 are linked. The middle points and slider
				// 3's points get empty arrays rather than null.
				bool link = j == 2 && i < 3;
				point.handlers = link ? new[] { knobs[i + 1] } : new Door031SlideHandler[0];
				// The single entry 0 pairs with handlers[0], naming the first point that the next
				// knob is sent back to.
				point.to = link ? new[] { 0 } : new int[0];
			}
		// The check controller reads the knob sprites, whose id turns to 3 on a raised knob.
		handlers.handlers = knobs.Select(k => k.GetComponent<tk2dSprite>()).ToArray();
		tutorial.leftHandler = knobs[0];
		tutorial.rightHandler = knobs[3];

		Play(room);
		Assert.Equal(2, Hint());

		// Out of turn: the last slider goes up first, and the third one's top point pulls it back down.
		Raise(3);
		Assert.Equal(3, Get<tk2dSprite>("Knob3").spriteId);
		Raise(2);
		// Knob3 falls back to sprite 2 and sits exactly on Point30, and the door object is still
		// shown.
		Assert.Equal(2, Get<tk2dSprite>("Knob3").spriteId);
		Assert.Equal(Find("Point30").transform.position, Find("Knob3").transform.position);
		Assert.True(Find("Door").activeSelf);

		// Raised in order, each knob pulls the next one down, but that knob is raised right after,
		// so all four end on top.
		for (int i = 0; i < 4; i++) Raise(i);
		Assert.All(Enumerable.Range(0, 4), i => Assert.Equal(3, Get<tk2dSprite>("Knob" + i).spriteId));
		// Once the room is solved, the knobs lose their colliders.
		Assert.False(Get<Collider>("Knob0").enabled);
		AssertOpened(31);
	}

	[Fact]
	public void Room032NinePartsOnTheMosaicGiveTheKey()
	{
		BuildMain();
		var room = Room(32);
		var r = room.gameObject;
		var tut = Obj("Hints", r).AddComponent<Door032Tutorial>();
		var pc = Obj("Mosaic", r).AddComponent<Door032PartsController>();
		tut.controller = pc.controller = room;
		pc.tutorialController = tut;
		pc.activeMosaic = Obj("ActiveMosaic", r);
		Sprite(pc.activeMosaic, "Mosaic_active").color = new Color(1, 1, 1, 0);
		var key = Item("Key", r, x: 3, y: 3);
		key.GetComponent<Collider>().enabled = false;
		key.gameObject.SetActive(false);
		pc.key = key.gameObject;
		tut.magicCrystal = Item("MagicCrystal", r, x: -4, y: 3);
		tut.broom = Item("Broom", r, x: -3, y: 3);
		tut.boxKey = Item("BoxKey", r, x: -2, y: 3);
		pc.parts = tut.parts = Enumerable.Range(0, 9).Select(i =>
		{
			var go = Obj("Part" + i, r, i - 4, -2);
			// Part 2 starts transparent, the only part not drawn at first.
			Sprite(go, "Part" + i).color = new Color(1, 1, 1, i == 2 ? 0 : 1);
			// The part behind the web is reached as soon as the web is gone; the others wait for their obstacle.
			Button(go, "MovePart", colliderOn: i == 1);
			var p = go.AddComponent<Door032Part>();
			// The slots form a 3 by 3 grid: part i goes to column i % 3 and row 1 + i / 3, so part
			// 4 lands at (1, 2).
			p.moveTo = Obj("Slot" + i, r, i % 3, 1 + i / 3).transform;
			p.controller = room;
			p.partsController = pc;
			return p;
		}).ToArray();

		// The obstacle in front of a part: each public field takes, by its type, the room, the hints, its tk2dUIItem,
		// the part or the part's collider, as the prefab links them.
		T Ob<T>(int part, string name, string click = null) where T : Component, new()
		{
			// The obstacle for a given part is placed at y part - 4, next to the part's own row
			// index.
			var go = Obj(name, r, 0, part - 4);
			Sprite(go, name);
			var c = go.AddComponent<T>();
			// The lantern and the hatch get a bare Collider instead of a button, so ui stays null
			// and is skipped below.
			var ui = c is Door032TillLantern || c is Door032RotatePhone ? null : Button(go, click);
			if (ui == null) go.AddComponent<Collider>();
			var partGo = pc.parts[part].gameObject;
			object[] values = { room, tut, ui, partGo, partGo.GetComponent<Collider>() };
			// Every public field receives each non-null value its type accepts; when several fit,
			// the later value in the array is the one that stays.
			foreach (var f in typeof(T).GetFields())
				foreach (var v in values.Where(v => v != null && f.FieldType.IsInstanceOfType(v)))
					f.SetValue(c, v);
			// A Door032Tutorial field named after the obstacle in lower case, such as web, gets
			// the obstacle's collider. When no such field exists, ?. skips the call.
			typeof(Door032Tutorial).GetField(name.ToLower())?.SetValue(tut, go.GetComponent<Collider>());
			return c;
		}
		Ob<Door032Curtain>(0, "Curtain");
		Ob<Door032Web>(1, "Web", "TakeOffWeb");
		Ob<Door032Box>(2, "Box", "OpenBox").boxTop = Obj("BoxTop", r);
		var feather = Ob<Door032SlideRight>(3, "Feather");
		// The feather gets rightBorder 0.5 and moveTo 2, and Slide below drags it one unit right.
		feather.rightBorder = 0.5f;
		feather.moveTo = 2;
		// The spear starts 0.65 up, and the test later slides it 1.2 further up.
		Ob<Door032SlideSpear>(4, "Spear").transform.localPosition = new Vector3(0, 0.65f, 0);
		Ob<Door032Stone>(5, "Stone", "ClickStone");
		var decor = Ob<Door032SlideDecor>(6, "Decor");
		decor.leftBorder = -0.5f;
		decor.moveTo = -2;
		Ob<Door032TillLantern>(7, "Lantern");
		Ob<Door032RotatePhone>(8, "Hatch");
		room.door.gameObject.AddComponent<Door032OpenDoor>().controller = room;
		Button(room.door.gameObject, "ClickDoor");

		Play(room);
		foreach (var item in new[] { "MagicCrystal", "Broom", "BoxKey" }) Assert.True(Tap(item));

		// The wrong item on the web: nothing happens, the crystal stays selected.
		Assert.True(Use("MagicCrystal", "Web"));
		Host.Run(0.6f);
		Assert.True(Get<Collider>("Web").enabled);
		Assert.Equal(2, Get<PickedItem>("MagicCrystal").currentState);

		Assert.True(Use("Broom", "Web"));
		Assert.True(Use("BoxKey", "Box"));
		// Part 0 is still behind the curtain, so its tap is refused.
		Assert.False(Tap("Part0"));
		Slide("Curtain", 0.6f, 0);
		Slide("Feather", 1, 0);
		Slide("Spear", 0, 1.2f);
		Slide("Decor", -1, 0);
		Assert.True(Tap("Stone"));
		// A tilt of (0.5, 0.8) is held for 1.6 s and then cleared. This handles the two obstacles
		// that have no buttons.
		Input.acceleration = new Vector3(0.5f, 0.8f, 0);
		Host.Run(1.6f);
		Input.acceleration = Vector3.zero;
		Host.Run(0.6f);
		for (int i = 0; i < 9; i++)
		{
			// The crystal is used on every part in turn, 0.6 s apart, and the mosaic needs 2.1 s
			// more before hint 22.
			Assert.True(Use("MagicCrystal", "Part" + i));
			Host.Run(0.6f);
		}
		Host.Run(2.1f);
		Assert.Equal(22, Hint());
		Assert.True(Tap("Key"));
		Assert.True(Use("Key", "Door"));
		AssertOpened(32);
	}

	[Fact]
	public void Room033HammerTopazAndKey()
	{
		BuildMain();
		var room = Room(33);
		var r = room.gameObject;
		var hanger = Obj("Hanger", r, -2, 6);
		hanger.AddComponent<Animator>();
		hanger.AddComponent<Door033Rotate>().roomController = room;
		Item("Hummer", hanger);
		var top = Obj("CubeTop", r, 0, -1);
		Sprite(top, "Cube_top");
		Button(top, "OpenCube");
		var cube = top.AddComponent<Door033CubeTop>();
		cube.controller = room;
		cube.openTop = Obj("OpenTop", r, 0, -1);
		Sprite(cube.openTop, "Cube_open").color = new Color(1, 1, 1, 0);
		var key = Item("Key", r, x: 0, y: -1.5f);
		key.GetComponent<Collider>().enabled = false;
		key.gameObject.SetActive(false);
		var topazGo = Obj("Topaz", r, 0, -1.2f);
		Sprite(topazGo, "Topaz", "Topaz_shatters");
		var ui = Button(topazGo, "CrashTopaz");
		var topaz = topazGo.AddComponent<Door033Topaz>();
		topaz.controller = room;
		topaz.key = key.gameObject;
		var move = topazGo.AddComponent<Door033MoveTopaz>();
		move.uiItem = ui;
		move.controller = room;
		move.key = key.GetComponent<Collider>();
		// The topaz mover starts disabled.
		move.enabled = false;
		room.door.gameObject.AddComponent<Door033OpenDoor>().controller = room;
		Button(room.door.gameObject, "ClickDoor");

		Play(room);

		// Too short a tilt: after half a second flat the timer starts again.
		Input.acceleration = new Vector3(0, 1, 0);
		Host.Run(2f);
		Input.acceleration = Vector3.zero;
		Host.Run(0.6f);
		Input.acceleration = new Vector3(0, 1, 0);
		// After the second 2 s tilt the hanger is still at y 6. Only 0.6 s more of tilt, then
		// levelling, brings it down to 0.
		Host.Run(2f);
		Assert.Equal(6f, Find("Hanger").transform.localPosition.y);
		Host.Run(0.6f);
		Input.acceleration = Vector3.zero;
		Host.Run(1f);
		Assert.Equal(0f, Find("Hanger").transform.localPosition.y);
		Assert.Equal(1, Hint());

		Assert.True(Tap("Hummer"));
		// The hammer first opens the cube and then breaks the topaz, which turns to id 1,
		// Topaz_shatters.
		Assert.True(Use("Hummer", "CubeTop"));
		Host.Run(0.6f);
		Assert.Equal(2, Hint());
		Assert.True(Use("Hummer", "Topaz"));
		Assert.Equal(1, Get<tk2dSprite>("Topaz").spriteId);
		Assert.Equal(4, Hint());
		// Dragging the shattered topaz half a unit right frees the key.
		Slide("Topaz", 0.5f, 0);
		Assert.Equal(5, Hint());
		Assert.True(Tap("Key"));
		Assert.True(Use("Key", "Door"));
		AssertOpened(33);
	}

	[Fact]
	public void Room034DialLockCode()
	{
		BuildMain();
		var room = Room(34);
		var r = room.gameObject;
		var box = Obj("Box", r, -2, 0);
		// The box is invisible until it is tapped.
		Sprite(box, "Box").color = new Color(1, 1, 1, 0);
		Button(box, "Show");
		box.AddComponent<Door034ShowBox>().controller = room;
		var lockGo = Obj("Lock", r, 0, 6);
		Sprite(lockGo, "Lock");
		// The lock starts high at y 6, and its HideLock button starts without a collider.
		Button(lockGo, "HideLock", colliderOn: false);
		var lc = lockGo.AddComponent<Door034LockController>();
		lc.controller = room;
		// The safe sends ShowLock to the lock, which the test then finds at y 0.
		Button(Obj("Safe", r, 2, -1), "ShowLock", target: lockGo);
		var digits = Enumerable.Range(0, 10).Select(d => d.ToString()).ToArray();
		lc.numbers = Enumerable.Range(0, 3).Select(i =>
		{
			var go = Obj("Number" + i, lockGo, i - 1, 0);
			Sprite(go, digits);
			Button(go, "ChangeNumber");
			var n = go.AddComponent<Door034Number>();
			n.lockController = lc;
			return n;
		}).ToArray();

		Play(room);
		Assert.True(Tap("Box"));
		Assert.True(Tap("Safe"));
		Host.Run(1f);
		Assert.Equal(0f, Find("Lock").transform.localPosition.y);
		Assert.Equal(2, Hint());

		// One turn too far on the first dial: hint 2 again.
		Taps("Number0", 8);
		Assert.Equal(2, Hint());
		// The first dial gets 17 taps in all, the second 9 and the third 5. The readings 8, 0 and
		// 6 are each one past the tap count, wrapping from 9 back to 0.
		Taps("Number0", 9);
		Assert.Equal(3, Hint());
		Taps("Number1", 9);
		Assert.Equal(4, Hint());
		Taps("Number2", 5);
		Assert.Equal(new[] { 8, 0, 6 }, Enumerable.Range(0, 3).Select(i => Get<tk2dSprite>("Number" + i).spriteId));
		// The solved dials refuse taps, and 1 s covers the opening.
		Assert.False(Tap("Number0"));
		Host.Run(1f);
		AssertOpened(34);
	}

	static void Raise(int knob)
	{
		var name = "Knob" + knob;
		// Dragging to y 3, above the top of 2, takes the knob to its last point; 0.3 s lets it
		// settle.
		Drag(name, new Vector2(Find(name).transform.position.x, 3));
		Host.Run(0.3f);
	}

	static void Slide(string name, float dx, float dy)
	{
		Vector2 p = Find(name).transform.position;
		// Drags by (dx, dy) from the object's world position, then waits 0.6 s for the move to
		// finish.
		Drag(name, new Vector2(p.x + dx, p.y + dy));
		Host.Run(0.6f);
	}

}
