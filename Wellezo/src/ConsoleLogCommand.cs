/*
 * Console command that switches named log filters on or off, answering malformed input with usage
 * text.
 */
using UnityEngine;
using Wellezo.Core.Util;

public class ConsoleLogCommand {
	const string MALFORMED_COMMAND = "Command Malformed, use on to turn on a log and off to turn a log off.  Ex: log on WWW turns WWW logging on.";
    
	public ConsoleLogCommand()
    {
	}

	/// <summary>
	/// A log name and on or off, in either order.
	/// </summary>
	public string Run(string s)
	{
		string[] words = s.Trim().Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
		if (words.Length != 2)
		{
			return MALFORMED_COMMAND;
		}
		int switchIndex = IsSwitch(words[1]) ? 1 : IsSwitch(words[0]) ? 0 : -1;
		if (switchIndex < 0)
		{
			return MALFORMED_COMMAND;
		}
		string channel = words[1 - switchIndex];
		bool on = words[switchIndex] == "on";
		Logger.SetChannelEnabled(channel, on);
		return channel + " logging " + (on ? "on" : "off");
	}

	private static bool IsSwitch(string word)
	{
		return word == "on" || word == "off";
	}
}
