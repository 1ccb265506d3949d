/*
 * Console command object bound to evaluate in the command registry.
 */
using UnityEngine;

public class EvaluateConsoleCommand {

	public EvaluateConsoleCommand()
	{

	}
}
