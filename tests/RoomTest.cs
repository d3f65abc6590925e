using UnityEngine;
using Xunit;
using static GameScene;

/// <summary>What the room tests check in every room.</summary>
public static class RoomTest
{
	/// <summary>The room's hint frame.</summary>
	public static int Hint()
	{
		return Room().GetComponent<RoomController>().tutorialAnimator.GetInteger("State");
	}

	/// <summary>Taps the object n times, waiting after each tap.</summary>
	public static void Taps(string name, int n, float wait = 0)
	{
		for (int i = 0; i < n; i++)
		{
			Assert.True(Tap(name));
			if (wait > 0) Host.Run(wait);
		}
	}

	/// <summary>Room n was solved: its door has faded out and room n + 1 is unlocked.</summary>
	public static void AssertOpened(int n)
	{
		Host.Run(1.1f);
		Assert.False(Find("Door").activeSelf);
		Assert.Equal(0, Manager.GetDoorState());
		Saved(n + 1);
	}

	public static void Saved(int next)
	{
		Assert.Equal(next, PlayerPrefs.GetInt("LastOpenedRoomID", 1));
		Assert.Equal(1, PlayerPrefs.GetInt("Room" + next.ToString("D3") + "State", 0));
		Assert.Empty(Host.Errors);
	}
}
