/*
 * Console command object bound to kill_smarthammer in the registry.
 */
using UnityEngine;


public class ConsoleKillSmartHammerCommand {

	public ConsoleKillSmartHammerCommand()
	{
	}
	
}
