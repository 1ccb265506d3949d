/*
 * Console command object bound to player_info, reporting feature ids.
 */
using UnityEngine;
using Wellezo.Casino.Platform;

public class ConsolePlayerInfoCommand {

	public ConsolePlayerInfoCommand()
	{
	}
	
}
