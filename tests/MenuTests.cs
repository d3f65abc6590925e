/*
 * Drives the main menu of a built scene through taps and timed frames, then checks menu positions,
 * level-grid buttons, PlayerPrefs and console output. Each test calls BuildMain, registers any
 * room prefab the menu must load under a Doors/DoorNNN resource path, and runs one Host.Frame
 * before the first tap.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameScene;

public class MenuTests
{
	/// <summary>
	/// Swaps Console.Out for a StringWriter while action runs and returns what was written. The
	/// finally restores the previous writer even if action throws, so later tests still write to
	/// the real console.
	/// </summary>
	static string Log(Action action)
	{
		var old = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { action(); } finally { Console.SetOut(old); }
		return log.ToString();
	}

	[Fact]
	public void ContinueDoesNothingPastTheLastRoomOrWhileADoorOpens()
	{
		var gm = BuildMain();
		Resources.Register("Doors/Door003", BuildRoom003().gameObject);
		// Room 41 is past the last room, so Continue must load nothing, and after 0.7 s the main
		// menu still sits at y -0.6.
		PlayerPrefs.SetInt("LastOpenedRoomID", 41);
		Host.Frame();
		Tap("ContinueButton");
		Host.Run(0.7f);
		Assert.Null(Room());
		Assert.Equal(-0.6f, Find("MainMenu").transform.localPosition.y, 3);

		// With room 3 now valid, the only thing that keeps Continue from loading it is the
		// door-opening in progress.
		PlayerPrefs.SetInt("LastOpenedRoomID", 3);
		gm.CallOnDoorOpened();
		Tap("ContinueButton");
		Assert.Null(Room());
	}

	[Fact]
	public void LevelGridUnlocksOpenedRoomsAndPlaysThem()
	{
		var gm = BuildMain();
		Resources.Register("Doors/Door004", Room(4).gameObject);
		Resources.Register("Doors/Door005", Room(5).gameObject);
		PlayerPrefs.SetInt("Room004State", 1);
		PlayerPrefs.SetInt("Room041State", 1);
		Host.Frame();
		// The grid is hidden and shown again before its buttons have started.
		Find("LevelsMenu").SetActive(false);
		Find("LevelsMenu").SetActive(true);
		Tap("LevelsButton");
		Host.Run(0.8f);
		Assert.Equal(0f, Find("LevelsMenu").transform.localPosition.x, 3);

		var buttons = Find("LevelsContent").transform.Cast<Transform>().Select(t => t.GetComponent<MenuLevelButton>()).ToList();
		Assert.Equal(100, buttons.Count);
		// Button names are the indices 1 to 100 formatted with D3, so the fourth is "004" and the
		// last "100".
		Assert.Equal(Enumerable.Range(1, 100).Select(i => i.ToString("D3")), buttons.Select(b => b.levelName));
		Assert.Equal(new[] { "004" }, buttons.Select(b => b.label.text).Where(t => t != "@"));
		// Sprite id 0 with an enabled button marks an unlocked room, and id 1 with a disabled
		// button a locked one, so the tap on buttons[4] must load nothing.
		Assert.Equal(0, buttons[3].background.GetComponent<tk2dSprite>().spriteId);
		Assert.True(buttons[3].GetComponent<tk2dUIUpDownButton>().enabled);
		// Room 41 is opened but past MAX_ROOM; room 5 is not opened.
		Assert.Equal("@", buttons[40].label.text);
		Assert.Equal(1, buttons[4].background.GetComponent<tk2dSprite>().spriteId);
		Assert.False(buttons[4].GetComponent<tk2dUIUpDownButton>().enabled);

		tk2dUIManager.Tap(buttons[4].uiItem);
		Assert.Null(Room());
		tk2dUIManager.Tap(buttons[3].uiItem);
		Assert.Equal(4, gm.GetActiveRoomId());
		// After a room is chosen, the levels menu slides back out to x 10 within 0.7 s.
		Host.Run(0.7f);
		Assert.Equal(10f, Find("LevelsMenu").transform.localPosition.x, 3);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MenuButtonBringsTheMainMenuBackFromARoom()
	{
		BuildMain();
		Resources.Register("Doors/Door003", BuildRoom003().gameObject);
		PlayerPrefs.SetInt("LastOpenedRoomID", 3);
		Host.Frame();
		Tap("ContinueButton");
		Host.Run(0.7f);
		Assert.Equal(6f, Find("MainMenu").transform.localPosition.y, 3);

		Assert.True(Tap("MenuButton"));
		Host.Run(0.8f);
		Assert.Equal(-0.6f, Find("MainMenu").transform.localPosition.y, 3);
		Assert.Equal(10f, Find("LevelsMenu").transform.localPosition.x, 3);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void GuideLinkLogsTheTapAndOpensTheWalkthrough()
	{
		BuildMain();
		Host.Frame();
		string log = Log(() => Tap("GuideButton"));
		Assert.Matches("Flurry: TapOnLink_Guide\\s+OpenURL: http://www.walkthrough-guide.example/", log);
	}

	[Fact]
	public void ShareRewardIsGivenOnce()
	{
		BuildMain();
		Host.Frame();
		// The first share credits 60 coins, sets the shared flag, updates the Balance text and
		// hides the bonus icon. The second share logs "shared: no" and leaves the balance at 60.
		string log = Log(() => Tap("ShareButton"));
		Assert.Contains("shared: yes", log);
		Assert.Equal(60, PlayerPrefs.GetInt("PlayerCoinsBalance", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("IsFacebookSharedA", 0));
		Assert.Equal("60", Get<tk2dTextMesh>("Balance").text);
		Assert.False(Find("BonusIcon").activeSelf);

		log = Log(() => Tap("ShareButton"));
		Assert.Contains("shared: no", log);
		Assert.Equal(60, PlayerPrefs.GetInt("PlayerCoinsBalance", 0));
		Assert.Empty(Host.Errors);
	}
}
