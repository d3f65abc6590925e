// Stand-in for the Flurry analytics agent (FlurryAgent): it sends nothing and writes each event to the log.
using System;
using System.Collections.Generic;
using System.Linq;

public class FlurryAgent
{
	public static FlurryAgent Instance { get; } = new FlurryAgent();

	public void logEvent(string eventName) { Console.WriteLine("Flurry: " + eventName); }

	public void logEvent(string eventName, Dictionary<string, string> parameters)
	{
		Console.WriteLine("Flurry: " + eventName + " " + string.Join(", ", parameters.Select(p => p.Key + ": " + p.Value)));
	}
}
