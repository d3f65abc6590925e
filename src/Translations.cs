using System.Collections.Generic;

/// <summary>
/// The game's texts by id.
/// </summary>
public static class Translations
{
	private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
	{
		// the share description
		{ 7, "Forty rooms, forty doors: can you find the way out of each one?" },
	};

	public static string GetString(int id)
	{
		return strings.TryGetValue(id, out string text) ? text : "";
	}
}
