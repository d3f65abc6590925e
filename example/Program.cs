/*
 * Runs the game without a renderer on the stub engine. It registers two door prefabs, continues
 * the saved game, and tries the doorway while the door still stands. It then slides the wood,
 * opens the door, walks through, and opens the main menu and then the levels menu. It prints the
 * state after each step and ends with the count of script errors.
 */
using System;
using System.Linq;
using UnityEngine;

// The start: loads the main scene and plays as a player would, from saved progress at room 3.
GameManager gameManager = GameScene.BuildMain();
// Prefabs must be registered before the first frame so the Continue path can load them through
// Resources; Register also takes them out of the live scene.
Resources.Register("Doors/Door003", GameScene.BuildRoom003().gameObject);
Resources.Register("Doors/Door004", GameScene.Room(4).gameObject);
PlayerPrefs.SetInt("LastOpenedRoomID", 3);
// The first frame awakes and starts every script built so far, so the taps below reach initialised
// objects.
Host.Frame();

GameScene.Tap("ContinueButton");
Host.Frame();
Console.WriteLine("Room loaded: " + GameScene.Room().name + ", active room id " + gameManager.GetActiveRoomId());

GameScene.Tap("SwitchLevelRegion");
Host.Frame();
Console.WriteLine("Doorway tapped before the door opened: room in play " + GameScene.Room().name);

GameScene.Drag("Wood", new Vector2(-1f, 1.2f));
Console.WriteLine("Wood slid to local x " + GameScene.Find("Wood").transform.localPosition.x + "; door can be clicked: " + GameScene.Find("Door").GetComponent<Collider>().enabled);
GameScene.Tap("Door");
Console.WriteLine("Door clicked, door state " + gameManager.GetDoorState());
// 1.2 seconds at the default 1/60 s is about 72 frames, long enough for the door's fade and the
// callbacks that follow it.
Host.Run(1.2f);
Console.WriteLine("Door faded: " + !GameScene.Find("Door").activeSelf + ", door state " + gameManager.GetDoorState());
Console.WriteLine("LastOpenedRoomID " + PlayerPrefs.GetInt("LastOpenedRoomID", 1) + ", Room004State " + PlayerPrefs.GetInt("Room004State", 0));

GameScene.Tap("SwitchLevelRegion");
Host.Frame();
Console.WriteLine("Doorway tapped: room in play " + GameScene.Room().name + ", active room id " + gameManager.GetActiveRoomId());

GameScene.Tap("MenuButton");
Host.Run(1f);
Console.WriteLine("Menu button tapped: main menu at local y " + gameManager.menuController.mainMenuGroup.transform.localPosition.y);

GameScene.Tap("LevelsButton");
Host.Run(1f);
var unlocked = string.Join(", ", GameScene.Find("LevelsContent").transform.Cast<Transform>()
	.Select(b => b.GetComponent<MenuLevelButton>().label.text).Where(text => text != "@"));
// The grid is built when the scene starts, so it shows the progress saved before then.
Console.WriteLine("Levels menu at local x " + gameManager.menuController.levelsMenuGroup.transform.localPosition.x + "; unlocked level buttons: " + (unlocked == "" ? "none" : unlocked));
// Errors collects every exception a script or a tween callback threw; the stub logs them and the
// run goes on, so this line is the only sign of them.
Console.WriteLine(Host.Errors.Count == 0 ? "No script errors." : Host.Errors.Count + " script errors.");
