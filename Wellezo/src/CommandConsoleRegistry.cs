/*
 * Registers every debug console command once, at Start. Each registration gives a name, a handler
 * that takes the typed argument text and returns output text, and help text.
 */
using UnityEngine;

public class CommandConsoleRegistry : MonoBehaviour {

	void Start () {
	
		// This handler returns Application.dataPath for the argument "datapath", otherwise Application.version.
		GConsole.AddCommand("version", (string inputString) => {
            if (inputString == "datapath")
                return Application.dataPath;
            return Application.version; },
			"Empty string will get the version, otherwise pass \"datapath\" to get the data path.");
        
		// Each command object is created once here and its Run method bound, so one instance
		// serves every later call of that command.
		GConsole.AddCommand("player_info", new ConsolePlayerInfoCommand().Run,
			"Gets the players feature ids");
        
		GConsole.AddCommand("tree", new ConsoleCommandTree().Run,
        	 "Root does nothing, '-' separated food path of sub GameObj names will dig deeps, anything else is invalid.");
        
		GConsole.AddCommand("show_fps", new ConsoleToggleFPSCommand().Run,
			"on/true shows, off/false hides");
        
		GConsole.AddCommand("log", new ConsoleLogCommand().Run,
			"Logs filters, use 'on/off' Ex: log WWW on");
        
		GConsole.AddCommand("clear", new ConsoleClearCommand().Run,
			"Clears output.");
        
		GConsole.AddCommand("kill_smarthammer", new ConsoleKillSmartHammerCommand().Run,
			"Use this to kill Smart Hammer without restarting the app.");
        
		GConsole.AddCommand("evaluate", new EvaluateConsoleCommand().Run,
			"Experimental, evaluates a couple of #define priority to COMPILER_GSSPON_LOGGING and ZINGER_DEBUG. Change in Getting Started");
        
		// The argument is the raw packet text, as in the help example.
		GConsole.AddCommand("zoom", new ConsoleSendZoomCommand().Run,
			"Sends the packet given to the Zoom Server. Ex zoom {\"package\":\"poker.room-system\",\"request\":\"pokermisc.tournFilter\",\"tid\":50,\"params\":{\"sn_uid\":\"1234567\",\"mid\":153052,\"game_id\":\"POKER_VEGAS\"}}");
        
		GConsole.AddCommand("popup", new ConsoleShowPopupCommand().Run,
			"Shows a popup.  Ex: popup PlayerInfoDialog or popup PlayerInfoDialog {objKey:\"2123\"}");
	}
}
