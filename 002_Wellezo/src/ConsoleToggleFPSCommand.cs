/*
 * Console command object that shows or hides the frame-rate display.
 */
using UnityEngine;

public class ConsoleToggleFPSCommand {

	public ConsoleToggleFPSCommand()
	{
	}
	
}
