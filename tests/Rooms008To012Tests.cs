using System.Linq;
using UnityEngine;
using Xunit;
using static GameScene;
using static RoomTest;

public class Rooms008To012Tests
{
	// Room 8: four levers, each raising or lowering some of four steps; the door opens when all are up.
	static RoomController BuildRoom008()
	{
		var room = Room(8);
		var r = room.gameObject;
		var check = Obj("Steps", r).AddComponent<Door008CheckStep>();
		check.controller = room;
		check.switchLevelregion = Find(r, "SwitchLevelRegion");
		check.steps = new Door008Step[4];
		for (int i = 0; i < 4; i++)
		{
			var step = check.steps[i] = Obj("Step" + i, r, i * 0.5f - 0.75f, -1.5f).AddComponent<Door008Step>();
			step.bottom = -1.5f;
			step.top = -1f + i * 0.3f;
			step.stepController = check;
		}
		// The room's sprite collection: pulled levers 0 and 1 show id 2, pulled lever 2 id 9, lever 3 at rest id 1.
		string[] sprites = { "Wall", "Stone_pillar_right_1", "Stone_pillar_left_2", "Stone_pillar_left_1", "Step",
			"Stairs", "Floor", "Torch", "Window", "Stone_pillar_right_2" };
		// Levers 0, 1 and 2 together move every step an odd number of times.
		int[][] moves = { new[] { 0, 1 }, new[] { 1, 2 }, new[] { 1, 3 }, new[] { 0, 3 } };
		check.levers = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			var go = check.levers[i] = Obj("Lever" + i, r, i - 1.5f, 0);
			Sprite(go, sprites).spriteId = i < 2 ? 3 : 1;
			Button(go, "ClickLever");
			var lever = go.AddComponent<Door008Lever>();
			lever.isLeft = i < 2;
			lever.controller = room;
			lever.stepController = check;
			lever.steps = new Door008Step[3];
			for (int k = 0; k < moves[i].Length; k++) lever.steps[k] = check.steps[moves[i][k]];
		}
		return room;
	}

	[Fact]
	public void Room008LeversRaiseAllFourSteps()
	{
		BuildMain();
		Play(BuildRoom008());

		// Lever 3 raises steps 0 and 3 only: no door, the hint points at lever 0, and all levers wait for the steps.
		Assert.True(Tap("Lever3"));
		Assert.False(Tap("Lever0"));
		Assert.Equal(1, Hint());
		Host.Run(0.6f);
		Assert.True(Get<Door008Step>("Step3").isTop);
		Assert.True(Find("Door").activeSelf);
		Taps("Lever3", 1, 0.7f);
		Assert.False(Get<Door008Step>("Step0").isTop);
		Assert.Equal(-1.5f, Find("Step0").transform.localPosition.y, 3);

		Taps("Lever0", 1, 0.7f);
		Assert.Equal(2, Hint());
		Taps("Lever1", 1, 0.7f);
		Assert.Equal(3, Hint());
		Assert.True(Tap("Lever2"));
		Assert.Equal(0, Hint());
		Assert.All(Enumerable.Range(0, 4), i => Assert.True(Get<Door008Step>("Step" + i).isTop));
		AssertOpened(8);
	}

	// Room 9: a shake drops the hammer; three hits fell the golem, the hammer breaks the sphere, its key opens the lock.
	static RoomController BuildRoom009()
	{
		var room = Room(9);
		var r = room.gameObject;
		var hummer = Item("Hummer", r, true, -1, 1.5f);
		hummer.GetComponent<Collider>().enabled = false;
		hummer.gameObject.AddComponent<Door009Hummer>().controller = room;

		var golem = Obj("Golem", r, 1.5f, 0);
		Sprite(golem, "Golem");
		var animator = golem.AddComponent<Animator>();
		Button(golem, "HitGolem");
		var dust = new[] { Obj("LegDustLeft", golem, -0.3f, -1), Obj("LegDustRight", golem, 0.3f, -1) };
		golem.AddComponent<GolemController>().legDust = dust.Select(d =>
		{
			d.AddComponent<GolemLegDust>();
			return d.AddComponent<ParticleSystem>();
		}).ToArray();
		var hit = golem.AddComponent<Door009HitGolem>();
		hit.golem = animator;
		hit.controller = room;
		hit.objects = new[] { golem, Obj("GolemShadow", r, 1.5f, -1) };
		hit.golemPile = Obj("GolemPile", r, 1.5f, -1);
		Sprite(hit.golemPile, "Golem_pile").color = new Color(1, 1, 1, 0);
		hit.golemPile.SetActive(false);

		var sphere = Obj("Sphere", r, 0, 1);
		Sprite(sphere, "Sphere", "Broken_sphere");
		Button(sphere, "CrashSphere");
		sphere.AddComponent<Door009Sphere>().key = Item("Key", r, false, 0, -0.45f).gameObject;
		var lockObj = Obj("Lock", r, 0, -0.5f);
		Button(lockObj, "ClickLock");
		lockObj.AddComponent<Door009Lock>().controller = room;
		return room;
	}

	// What the golem's animation does once it has played: stamps both legs, then goes back to idle.
	static void GolemAnimationEnds()
	{
		var golem = Find("Golem");
		golem.SendMessage("IsPlayLegLeftDust");
		golem.SendMessage("IsPlayLegRightDust");
		Host.Run(0.2f);
		Assert.Equal(1f, Room().transform.localPosition.y, 3);
		golem.SendMessage("DefaultState");
		Assert.Equal(0, Get<Animator>("Golem").GetInteger("GolemState"));
	}

	[Fact]
	public void Room009HammerFellsTheGolemAndBreaksTheSphere()
	{
		BuildMain();
		Play(BuildRoom009());

		Assert.False(Tap("Hummer"));
		Input.acceleration = new Vector3(1.5f, 1.5f, 0);
		Host.Frame();
		Input.acceleration = Vector3.zero;
		Host.Run(0.6f);
		Assert.Equal(1, Hint());
		Assert.True(Tap("Hummer"));

		// The hammer carried but not selected: the golem roars, takes no hit and is locked until its animation ends.
		Assert.True(Tap("Golem"));
		Assert.Equal(1, Get<Animator>("Golem").GetInteger("GolemState"));
		Assert.False(Tap("Golem"));
		GolemAnimationEnds();

		for (int i = 0; i < 2; i++)
		{
			Assert.True(Use("Hummer", "Golem"));
			Assert.Equal(2, Get<Animator>("Golem").GetInteger("GolemState"));
			GolemAnimationEnds();
		}
		Assert.True(Use("Hummer", "Golem"));
		Assert.Equal(2, Hint());
		Assert.Equal(1, Get<PickedItem>("Hummer").currentState);
		Host.Run(1.1f);
		Assert.False(Find("Golem").activeSelf);
		Assert.Equal(1f, Get<tk2dSprite>("GolemPile").color.a, 3);

		Assert.True(Use("Hummer", "Sphere"));
		Host.Frame();
		Assert.Null(Find("Hummer"));
		Assert.Equal(1, Get<tk2dSprite>("Sphere").spriteId);
		Assert.True(Tap("Key"));
		Assert.True(Use("Key", "Lock"));
		AssertOpened(9);
	}

	// Room 10: the knife cuts the privet; privet and jar, then that and the mug, make the mug the man takes.
	static RoomController BuildRoom010()
	{
		var room = Room(10);
		var r = room.gameObject;
		var tutorial = Obj("Hints", r).AddComponent<Door010Tutorial>();
		tutorial.controller = room;
		tutorial.knife = Item("KnifeItem", r, true, -2, -1);
		tutorial.jar = Item("Jar", r, true, -1, -1);
		tutorial.mug = Item("Mug", r, true, 2, -1);

		// Once cut, the privet is an item: a press on it is its PickedItem's Click, a click is CutBiruchina.
		var privet = Obj("Privet", r, 0, -1);
		Sprite(privet, "Privet");
		privet.AddComponent<Renderer>();
		Button(privet, "CutBiruchina", onDown: "Click");
		tutorial.biruchina = privet.AddComponent<PickedItem>();
		tutorial.biruchina.enabled = false;
		var cut = privet.AddComponent<Door010Biruchina>();
		cut.controller = room;
		cut.tutorialController = tutorial;

		tutorial.jarEntity = Entity("JarEntity", r, tutorial);
		tutorial.mugEntity = Entity("MugEntity", r, tutorial);
		tutorial.jar.combineWith = tutorial.biruchina;
		tutorial.jar.combineResult = tutorial.jarEntity;
		tutorial.mug.combineWith = tutorial.jarEntity;
		tutorial.mug.combineResult = tutorial.mugEntity;

		var manObj = Obj("Man", r, 1, 0);
		Button(manObj, "TakeMug");
		var man = manObj.AddComponent<Door010Man>();
		man.controller = room;
		man.switchLevelRegion = Find(r, "SwitchLevelRegion");
		man.bonfire = Obj("Bonfire", r, 1, -1);
		man.bonfire.SetActive(false);
		man.manSleep = Obj("ManSleep", r, 1, 0);
		man.manSleep.SetActive(false);
		man.hide = new[] { manObj };
		var smoke = Obj("Smoke", r, 1, 1);
		Sprite(smoke, "Smoke").color = new Color(1, 1, 1, 0);
		man.show = new[] { smoke };
		return room;
	}

	// A crafted item, hidden in the room until a combination shows it.
	static PickedItem Entity(string name, GameObject room, Door010Tutorial tutorial)
	{
		var item = Item(name, room, false);
		item.GetComponent<Renderer>().enabled = false;
		item.gameObject.AddComponent<Door010EntityController>().tutorialController = tutorial;
		return item;
	}

	[Fact]
	public void Room010PrivetJarAndMugMakeTheManSleep()
	{
		BuildMain();
		Play(BuildRoom010());
		Assert.True(Find("Bonfire").activeSelf);

		// Any item but MugEntity on the man does nothing.
		Assert.True(Tap("KnifeItem"));
		Assert.True(Use("KnifeItem", "Man"));
		Assert.Equal(2, Get<PickedItem>("KnifeItem").currentState);

		Assert.True(Tap("Privet"));
		Host.Run(0.2f);
		Assert.Null(Find("KnifeItem"));
		Assert.Equal("Cell01", Get<PickedItem>("Privet").currentCell.name);
		Assert.Equal(6, Hint());

		Assert.True(Tap("Jar"));
		Assert.True(Use("Jar", "Privet"));
		Host.Frame();
		Assert.Null(Find("Privet"));
		Assert.Equal(1, Get<PickedItem>("JarEntity").currentState);

		Assert.True(Tap("Mug"));
		Assert.True(Use("Mug", "JarEntity"));
		Host.Frame();
		Assert.Null(Find("JarEntity"));
		Assert.Equal(1, Get<PickedItem>("MugEntity").currentState);

		Assert.True(Use("MugEntity", "Man"));
		Assert.True(Find("ManSleep").activeSelf);
		AssertOpened(10);
		Assert.False(Find("Man").activeSelf);
		Assert.Equal(1f, Get<tk2dSprite>("Smoke").color.a, 3);
	}

	// Room 11: four bobbing stones, each click pressing one to its next of five heights; the code is 1, 3, 4, 0.
	static RoomController BuildRoom011()
	{
		var room = Room(11);
		var r = room.gameObject;
		var c = Obj("Stones", r).AddComponent<Door011StoneController>();
		c.controller = room;
		c.switchLevelregion = Find(r, "SwitchLevelRegion");
		c.rock = Obj("Rock", r, 0, -1);
		c.bush = Obj("Bush", r, 0, 0);
		c.touch = Obj("Touch", r, -0.45f, -1.2f);
		c.stone = new Door011Stone[4];
		for (int i = 0; i < 4; i++)
		{
			var go = Obj("Stone" + i, r, i * 0.8f - 1.2f, -1.2f);
			Button(go, "ClickStone");
			c.stone[i] = go.AddComponent<Door011Stone>();
			c.stone[i].stoneController = c;
			c.stone[i].switcher = i;
		}
		return room;
	}

	[Fact]
	public void Room011StonesSetToTheCode()
	{
		BuildMain();
		Play(BuildRoom011());

		// Stone 1 first: no door, and the touch hint stays on stone 0, the first wrong one.
		Assert.True(Tap("Stone1"));
		Assert.False(Tap("Stone1"));
		Host.Run(0.55f);
		Assert.Equal(-0.45f, Find("Touch").transform.localPosition.x, 3);
		Assert.Equal(2, Get<Door011Stone>("Stone1").switcher);

		// From 0, 2, 2, 3: one, one, two and two presses.
		Taps("Stone0", 1, 0.55f);
		Assert.Equal(0.4f, Find("Touch").transform.localPosition.x, 3);
		Taps("Stone1", 1, 0.55f);
		Taps("Stone2", 2, 0.55f);
		Taps("Stone3", 2, 0.55f);
		Assert.True(Find("Door").activeSelf);
		Host.Run(1f);
		Assert.Equal(-3f, Find("Bush").transform.localPosition.x, 3);
		AssertOpened(11);
	}

	// Room 12: five stakes, each pressed down for about half a second; all five down together open the door.
	static RoomController BuildRoom012()
	{
		var room = Room(12);
		var c = Obj("Stakes", room.gameObject).AddComponent<Door012StakeController>();
		c.controller = room;
		c.switchLevelregion = Find(room.gameObject, "SwitchLevelRegion");
		c.stakes = new Door012Stake[5];
		for (int i = 0; i < 5; i++)
		{
			var go = Obj("Stake" + i, room.gameObject, i * 0.6f - 1.2f, -1.3f);
			Button(go, onDown: "OnDownStake");
			c.stakes[i] = go.AddComponent<Door012Stake>();
			c.stakes[i].stakeController = c;
		}
		return room;
	}

	[Fact]
	public void Room012AllFiveStakesPressedInTime()
	{
		BuildMain();
		Play(BuildRoom012());

		// One stake alone: the hint points at stake 0, and the stake comes back up, free again.
		Assert.True(Tap("Stake1"));
		Assert.Equal(1, Hint());
		Assert.False(Tap("Stake1"));
		Host.Run(1f);
		Assert.False(Get<Door012Stake>("Stake1").isUsed);
		Assert.Equal(-1.3f, Find("Stake1").transform.localPosition.y, 3);

		for (int i = 0; i < 5; i++)
		{
			Assert.True(Tap("Stake" + i));
			Host.Frame();
		}
		Assert.Equal(5, Hint());
		Host.Run(0.3f);
		Assert.True(Get<Door012StakeController>("Stakes").isOpened);
		Assert.Equal(0, Hint());
		AssertOpened(12);
	}
}
