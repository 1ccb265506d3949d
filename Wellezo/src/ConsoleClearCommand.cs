/*
 * Console command object bound to clear in the registry.
 */
using UnityEngine;


public class ConsoleClearCommand {

	public ConsoleClearCommand()
	{
	}

	public string Run(string s)
	{
		GConsole.Clear();
		return "";
	}
	
}
