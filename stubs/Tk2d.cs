// Stand-in for 2D Toolkit's UI and sprites (tk2d*): only the members the game calls. Presses, drags and
// releases come from the HOST calls of tk2dUIManager; an item is reached only while its object is active
// and its Collider enabled, and can send the method names its scene wires to a target, as SendMessage does.
using System;
using System.Linq;
using UnityEngine;

public class tk2dUIBaseItemControl : MonoBehaviour
{
	public tk2dUIItem uiItem;
}

public struct tk2dUITouch
{
	public Vector2 position;
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnDown;
	public event Action OnRelease;
	public event Action OnClick;

	// Scene wiring: the object whose scripts get these methods.
	public GameObject sendMessageTarget;
	public string SendMessageOnDownMethodName = "";
	public string SendMessageOnReleaseMethodName = "";
	public string SendMessageOnClickMethodName = "";

	public tk2dUITouch Touch { get; internal set; }

	internal bool Reachable
	{
		get
		{
			var col = GetComponent<Collider>();
			return this && gameObject.activeInHierarchy && col != null && col.enabled;
		}
	}

	internal void Raise(Action e, string methodName)
	{
		try { e?.Invoke(); }
		catch (Exception ex) { Debug.LogException(ex); }
		if (sendMessageTarget && !string.IsNullOrEmpty(methodName)) sendMessageTarget.SendMessage(methodName, this);
	}

	internal void RaiseDown() { Raise(OnDown, SendMessageOnDownMethodName); }
	internal void RaiseRelease() { Raise(OnRelease, SendMessageOnReleaseMethodName); }
	internal void RaiseClick() { Raise(OnClick, SendMessageOnClickMethodName); }
}

public class tk2dUIManager : MonoBehaviour
{
	static tk2dUIManager instance;
	tk2dUIItem pressed;

	public static tk2dUIManager Instance
	{
		get
		{
			if (instance == null) instance = new GameObject("tk2dUIManager").AddComponent<tk2dUIManager>();
			return instance;
		}
	}

	public static tk2dUIManager Instance__NoCreate { get { return instance; } }

	/// <summary>Raised every frame while a touch is held.</summary>
	public event Action OnInputUpdate;

	public Camera GetUICameraForControl(GameObject go) { return Camera.main; }

	void Update()
	{
		if (pressed != null)
		{
			try { OnInputUpdate?.Invoke(); }
			catch (Exception ex) { Debug.LogException(ex); }
		}
	}

	/// <summary>HOST: a finger goes down on the item at that screen point; false where the item can't be reached.</summary>
	public static bool Press(tk2dUIItem item, Vector2 position)
	{
		if (!item.Reachable) return false;
		Instance.pressed = item;
		item.Touch = new tk2dUITouch { position = position };
		item.RaiseDown();
		return true;
	}

	/// <summary>HOST: the held finger moves to that screen point.</summary>
	public static void Drag(Vector2 position)
	{
		var item = Instance.pressed;
		if (item != null) item.Touch = new tk2dUITouch { position = position };
	}

	/// <summary>HOST: the finger lifts; over the item still reachable, that is a click.</summary>
	public static void Release(bool overItem = true)
	{
		var item = Instance.pressed;
		if (item == null) return;
		Instance.pressed = null;
		item.RaiseRelease();
		if (overItem && item.Reachable) item.RaiseClick();
	}

	/// <summary>HOST: a tap, press and release on the item.</summary>
	public static bool Tap(tk2dUIItem item)
	{
		if (!Press(item, item.transform.position)) return false;
		Release();
		return true;
	}
}

public class tk2dSprite : MonoBehaviour
{
	// Scene data: the names of the sprite collection, in id order.
	public string[] collection = new string[0];
	public int spriteId;
	public Color color = new Color(1, 1, 1, 1);

	public void SetSprite(string spriteName)
	{
		int id = Array.IndexOf(collection, spriteName);
		if (id >= 0) spriteId = id;
		else Debug.Log("tk2dSprite: no sprite " + spriteName);
	}

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dUIUpDownButton : MonoBehaviour { }
