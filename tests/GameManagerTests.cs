/*
 * xUnit tests of the game manager's flow. Each test builds the main scene with GameScene's helpers
 * and registers room prefabs with Resources. It then taps, drags and runs frames on the stub
 * clock. The checks cover the active room id, the door state, menu positions and the progress
 * saved in PlayerPrefs.
 */
using UnityEngine;
using Xunit;
using static GameScene;

public class GameManagerTests
{
	[Fact]
	public void ContinueFromSavedRoomThreeOpensItsDoor()
	{
		var gm = BuildMain();
		Resources.Register("Doors/Door003", BuildRoom003().gameObject);
		PlayerPrefs.SetInt("LastOpenedRoomID", 3);
		Host.Frame();

		Assert.True(Tap("ContinueButton"));
		Host.Run(0.7f);
		Assert.Equal(3, gm.GetActiveRoomId());
		// 0.7 seconds is 42 frames at 1/60 s, and by then the main menu has slid up to local y 6.
		Assert.Equal(6f, Find("MainMenu").transform.localPosition.y, 3);

		// The door refuses the tap until the wood is dragged aside; the same tap succeeds after
		// the drag.
		Assert.False(Tap("Door"));
		Drag("Wood", new Vector2(-1f, 1.2f));
		Assert.True(Tap("Door"));
		Assert.NotEqual(0, gm.GetDoorState());
		Host.Run(1.1f);
		Assert.Equal(0, gm.GetDoorState());
		Assert.False(Find("Door").activeSelf);
		// After the fade, progress points one room on, to 4, and marks room 4 with state 1.
		Assert.Equal(4, PlayerPrefs.GetInt("LastOpenedRoomID", 1));
		Assert.Equal(1, PlayerPrefs.GetInt("Room004State", 0));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ContinueWithPathReplacesTheRoomInPlay()
	{
		var gm = BuildMain();
		Resources.Register("Doors/Door004", Room(4).gameObject);
		var first = Play(BuildRoom003());
		Assert.Equal(3, gm.GetActiveRoomId());

		gm.ContinueGame("Doors/Door004");
		Host.Frame();
		// This goes through the Object == overload, so the room destroyed at the end of the frame
		// compares equal to null although the variable still holds it.
		Assert.True(first == null);
		Assert.Equal("Door004", Room().name);
		Assert.Equal(4, gm.GetActiveRoomId());
	}

	[Fact]
	public void DoorwayLeadsToTheNextRoomOnlyOnceTheDoorHasFaded()
	{
		var gm = BuildMain();
		Resources.Register("Doors/Door004", Room(4).gameObject);
		var room = BuildRoom003();
		Item("Axe", room.gameObject);
		var first = Play(room);
		Assert.True(Tap("Axe"));
		var axe = Find("Axe");

		// The door still stands in front of the doorway.
		Assert.True(Tap("SwitchLevelRegion"));
		Host.Frame();
		Assert.Equal(3, gm.GetActiveRoomId());

		Drag("Wood", new Vector2(-1f, 1.2f));
		Tap("Door");
		Host.Run(1.1f);
		Assert.True(Tap("SwitchLevelRegion"));
		Host.Frame();
		Assert.True(first == null);
		Assert.Equal("Door004", Room().name);
		Assert.Equal(4, gm.GetActiveRoomId());
		// Going through the doorway also destroys the carried axe and empties the first inventory
		// cell.
		Assert.True(axe == null);
		Assert.Null(gm.GetInventoryController().cells[0].item);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DoorStateIsBusyOnlyWhileTheDoorFades()
	{
		var gm = BuildMain();
		Play(Room(4));
		// Starting the fade directly makes the door state busy without any taps on the door.
		gm.CallOnDoorClosed();
		Assert.NotEqual(0, gm.GetDoorState());
		// Menus act only at 0.
		Assert.True(Tap("LevelsButton"));
		Host.Run(0.9f);
		Assert.Equal(10f, Find("LevelsMenu").transform.localPosition.x, 3);
		Host.Run(0.2f);
		Assert.Equal(0, gm.GetDoorState());
	}
}
