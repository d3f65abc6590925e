/*
 * xUnit tests of the inventory. A tap on a room item puts it in the first free cell, and a tap on
 * a carried item selects it or deselects it. The tests check item states, the single active item,
 * and using an item on a room object. They also cover combining two items into a hidden third, a
 * full inventory, and the effects of ExtractItem and CleanUp.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameScene;

public class InventoryTests
{
	/// <summary>
	/// Builds a room with id 30 holding the named items, plays it and returns what Play gives back.
	/// </summary>
	static GameObject Bare(params string[] items)
	{
		var room = Room(30);
		foreach (var name in items) Item(name, room.gameObject);
		return Play(room);
	}

	static InventoryController Inventory { get { return Manager.GetInventoryController(); } }

	[Fact]
	public void PickSelectAndUseAnItemOnARoomObject()
	{
		BuildMain();
		var room = Room(30);
		var lockObj = Obj("Lock", room.gameObject);
		lockObj.AddComponent<Door030Door>().controller = room;
		Button(lockObj, "OpenLock");
		var key = Item("Key", room.gameObject);
		// Custom states let the tutorial hint follow the key: its State integer becomes 2 when the
		// key is picked up and 3 when it is selected.
		key.stateOnPickup = 2;
		key.stateOnSelect = 3;
		Play(room);
		var hint = Get<RoomController>("Door030").tutorialAnimator;

		Assert.True(Tap("Key"));
		key = Get<PickedItem>("Key");
		// The first pick goes to the first cell, Cell01.
		Assert.Equal("Cell01", key.currentCell.name);
		Assert.Equal(1, key.currentState);
		Assert.Equal(2, hint.GetInteger("State"));
		// Nothing selected: the lock does nothing.
		Tap("Lock");
		Assert.True(Find("Door").activeSelf);

		Tap("Key");
		Assert.Equal(2, key.currentState);
		Assert.Same(key, Inventory.GetActiveItem());
		Assert.Equal(3, hint.GetInteger("State"));
		Tap("Lock");
		// The lock takes the selected key and the door fades. After that the key is destroyed, its
		// cell and the selection are empty, and progress moves to 31, one past room 30.
		Host.Run(1.1f);
		Assert.True(key == null);
		Assert.Null(Inventory.cells[0].item);
		Assert.Null(Inventory.GetActiveItem());
		Assert.False(Find("Door").activeSelf);
		Assert.Equal(31, PlayerPrefs.GetInt("LastOpenedRoomID", 1));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TapsSelectOneItemAtATime()
	{
		BuildMain();
		Bare("Axe", "Torch");
		Tap("Axe");
		Tap("Torch");
		var axe = Get<PickedItem>("Axe");
		var torch = Get<PickedItem>("Torch");
		// Cell ids count from 1, so the second item picked lands in cell 2.
		Assert.Equal(2, torch.GetCurrentCelId(torch.currentCell));

		Tap("Axe");
		Tap("Torch");
		// Selecting the torch drops the axe back to state 1, so at most one item is active, and a
		// second tap on the torch deselects it.
		Assert.Equal(1, axe.currentState);
		Assert.Same(torch, Inventory.GetActiveItem());
		Tap("Torch");
		Assert.Null(Inventory.GetActiveItem());
		Assert.Equal(1, torch.currentState);

		Tap("Axe");
		Inventory.DeselectAll();
		Assert.Null(Inventory.GetActiveItem());
		Assert.Equal(1, axe.currentState);
	}

	[Fact]
	public void CombiningTwoItemsGivesTheHiddenResultInACell()
	{
		BuildMain();
		var room = Room(10);
		var privet = Item("Privet", room.gameObject);
		var jar = Item("Jar", room.gameObject);
		var entity = Item("JarEntity", room.gameObject, false);
		entity.GetComponent<Renderer>().enabled = false;
		privet.combineWith = jar;
		privet.combineResult = entity;
		Play(room);

		Tap("Privet");
		Tap("Jar");
		// A hidden item can't be picked up by a tap.
		Tap("JarEntity");
		Assert.Equal(0, Get<PickedItem>("JarEntity").currentState);
		Tap("Privet");
		Tap("Jar");
		// One frame lets the pending destruction of Privet and Jar take effect.
		Host.Frame();
		Assert.Null(Find("Privet"));
		Assert.Null(Find("Jar"));
		entity = Inventory.cells.Select(c => c.item).Single(i => i != null);
		Assert.Equal("JarEntity", entity.name);
		Assert.Equal(1, entity.currentState);
		Assert.True(entity.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void ExtractWithoutArgumentKeepsTheItemAndCleanUpEmptiesAll()
	{
		// With two cells, the third item cannot be picked up.
		BuildMain(cells: 2);
		Bare("Ball", "Axe", "Key");
		Tap("Ball");
		Tap("Axe");
		// The inventory is full.
		Tap("Key");
		Assert.Equal(0, Get<PickedItem>("Key").currentState);

		var ball = Get<PickedItem>("Ball");
		// Without an argument, ExtractItem empties the cell but leaves the ball object alive.
		ball.currentCell.ExtractItem();
		Host.Frame();
		Assert.True(ball != null);
		Assert.Null(Inventory.cells[0].item);

		// CleanUp empties every cell and destroys the carried items.
		Inventory.CleanUp();
		Host.Frame();
		Assert.Null(Find("Axe"));
		Assert.All(Inventory.cells, c => Assert.Null(c.item));
	}
}
