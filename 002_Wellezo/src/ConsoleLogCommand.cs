/*
 * Console command that switches named log filters on or off, answering malformed input with usage
 * text.
 */
using UnityEngine;

public class ConsoleLogCommand {
	const string MALFORMED_COMMAND = "Command Malformed, use on to turn on a log and off to turn a log off.  Ex: log on WWW turns WWW logging on.";
    
	public ConsoleLogCommand()
    {
	}
}
