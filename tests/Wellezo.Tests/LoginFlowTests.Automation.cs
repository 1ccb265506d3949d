using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using LitJson;
using UnityEngine;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The automation server of the running app, on the port its setting names.
	/// </summary>
	public partial class LoginFlowTests
	{
		[Fact]
		public void TheAutomationServerAnswersRefreshWithTheSceneTreeAndRefusesASecondClient()
		{
			int port = HttpTests.FreePort();
			PlayerPrefs.SetInt(HierarchySocketCommunicationServer.PortKey, port);
			StartApp();
			Assert.True(StandInPlayer.Run(() => Object.FindObjectOfType<Wellezo.Poker.UI.Screens.LoginScreen>() != null, 10f), "no Login screen");

			using (TcpClient tool = new TcpClient("127.0.0.1", port))
			{
				StreamReader reader = new StreamReader(tool.GetStream());
				StreamWriter writer = new StreamWriter(tool.GetStream()) { AutoFlush = true };
				writer.Write("{\"IDENTIFIER\":\"REFRESH\"}\n");
				Task<string> answer = reader.ReadLineAsync();
				Assert.True(StandInPlayer.Run(() => answer.IsCompleted, 10f), "no answer");

				JsonData reply = JsonMapper.ToObject(answer.Result);
				Assert.Equal("Nodes_list", (string)reply["IDENTIFIER"]);
				string tree = answer.Result;
				Assert.Contains("{\"name\":\"Root\"},{\"active_self\":true},{\"active_in_hierarchy\":true},{\"world_x\":0.0}", tree);
				Assert.Contains("\"name\":\"LoginScreen\"", tree);
				Assert.Contains("{\"coordenate_type\":\"non_graphical\"},{\"children\":[", tree);

				using (TcpClient second = new TcpClient("127.0.0.1", port))
				{
					Assert.Equal(0, second.GetStream().Read(new byte[1], 0, 1));
				}
			}
		}
	}
}
