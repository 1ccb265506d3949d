using UnityEngine;
using Wellezo.Core.Util;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The debug console of the running app: the scene's registry gives it its commands, and a typed line runs the
	/// command its first word names.
	/// </summary>
	public partial class LoginFlowTests
	{
		[Fact]
		public void TheConsoleRunsTheRegisteredCommandsByNameAndAnswersAnUnknownOne()
		{
			StartApp();

			Assert.Equal(Application.version, GConsole.Eval("version"));
			Assert.Equal(Application.dataPath, GConsole.Eval("version datapath"));
			Assert.Equal("No player logged in.", GConsole.Eval("player_info"));
			// The scene's root object, which the host's scene names Root as the game's scene does.
			new GameObject("Panel").transform.parent = GameObject.Find("Root").transform;
			Assert.Equal("  Root\n    Panel\n", GConsole.Eval("tree"));
			Assert.Equal("Invalid path: Root-Nothing", GConsole.Eval("tree Root-Nothing"));
			Assert.Equal("FPS shown", GConsole.Eval("show_fps on"));
			Assert.True(Object.FindObjectOfType<HudFps>().enabled);
			Assert.Equal("WWW logging off", GConsole.Eval("log WWW off"));
			Assert.False(Logger.IsChannelEnabled("WWW", Logger.Level.LOG));
			Assert.Equal("WWW logging on", GConsole.Eval("log on WWW"));
			Assert.StartsWith("Command Malformed", GConsole.Eval("log WWW"));
			Assert.Equal(Application.version, GConsole.Eval("evaluate version"));
			Assert.Equal("Smart Hammer is not running.", GConsole.Eval("kill_smarthammer"));
			Assert.Equal("No Zoom session.", GConsole.Eval("zoom {\"request\":\"hb\"}"));
			Assert.Equal("Showing popup PlayerInfoDialog", GConsole.Eval("popup PlayerInfoDialog"));
			Assert.StartsWith("Unknown command 'nosuch'. Commands: version, player_info, tree", GConsole.Eval("nosuch 1"));
			Assert.NotEmpty(GConsole.Output);
			Assert.Equal("", GConsole.Eval("clear"));
			Assert.Empty(GConsole.Output);
		}
	}
}
