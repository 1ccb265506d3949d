// Stand-in for the GConsole plug-in's console (not the real plug-in): it keeps the commands the game registers
// and evaluates a typed line by its first word, the command's name; the rest of the line is the command's
// argument text, and what the command returns is the line's output. Nothing is drawn; the output lines are kept
// until Clear.
using System;
using System.Collections.Generic;

public static class GConsole
{
	private class Command
	{
		public Func<string, string> method;
		public string helpText;
	}

	private static readonly Dictionary<string, Command> commands = new Dictionary<string, Command>();
	private static readonly List<string> output = new List<string>();

	/// <summary>The lines typed and answered since the last Clear.</summary>
	public static IList<string> Output { get { return output.AsReadOnly(); } }

	public static void AddCommand(string name, Func<string, string> method, string helpText = null)
	{
		commands[name] = new Command { method = method, helpText = helpText };
	}

	/// <summary>Runs a typed line and returns its output; an unknown name answers with the known ones.</summary>
	public static string Eval(string line)
	{
		string trimmed = line.Trim();
		int space = trimmed.IndexOf(' ');
		string name = space < 0 ? trimmed : trimmed.Substring(0, space);
		string argument = space < 0 ? "" : trimmed.Substring(space + 1);
		output.Add("> " + trimmed);
		Command command;
		string result = commands.TryGetValue(name, out command)
			? command.method(argument)
			: "Unknown command '" + name + "'. Commands: " + string.Join(", ", commands.Keys);
		if (!string.IsNullOrEmpty(result))
		{
			output.Add(result);
		}
		return result;
	}

	public static void Clear()
	{
		output.Clear();
	}
}
