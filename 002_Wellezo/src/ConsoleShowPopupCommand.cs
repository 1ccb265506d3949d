/*
 * Console command object that shows a named popup, optionally with arguments.
 */
using UnityEngine;
using Wellezo.Casino.Utility;

public class ConsoleShowPopupCommand
{

	public ConsoleShowPopupCommand()
	{
	}
}
