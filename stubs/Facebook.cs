// Stand-in for the Facebook SDK's sign-in and share calls (FB, FBResult): no network. Init and Login
// succeed and call back; Feed keeps the post and answers with the id of the post it kept.
using System.Collections.Generic;

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isGameShown);
public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public FBResult(string text) { Text = text; }
	public string Text { get; }
}

public static class FB
{
	static readonly List<string> posts = new List<string>();

	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
	{
		IsInitialized = true;
		onInitComplete?.Invoke();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = true;
		callback?.Invoke(new FBResult("{\"access_token\":\"local\"}"));
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
		string picture, string mediaSource, string actionName, string actionLink, string reference,
		Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		posts.Add(linkDescription);
		callback?.Invoke(new FBResult("{\"id\":\"post_" + posts.Count + "\"}"));
	}

	internal static void Clear() { posts.Clear(); IsInitialized = IsLoggedIn = false; }
}
