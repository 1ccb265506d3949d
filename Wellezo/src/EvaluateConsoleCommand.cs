/*
 * Console command object bound to evaluate in the command registry.
 */
using UnityEngine;

public class EvaluateConsoleCommand {

	public EvaluateConsoleCommand()
	{

	}

	/// <summary>
	/// Evaluates the given text as a console line.
	/// </summary>
	public string Run(string s)
	{
		return GConsole.Eval(s);
	}
}
