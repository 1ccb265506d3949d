/*
 * Console command object bound to clear in the registry.
 */
using UnityEngine;


public class ConsoleClearCommand {

	public ConsoleClearCommand()
	{
	}
	
}
