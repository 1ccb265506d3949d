// The start (not part of the game): does what the Unity player does for the first scene. It creates the scene's
// root object with its components (PokerBootstrap and the NetReachabilityMonitor that its inspector field points
// at), then drives the stand-in engine's frames until the app quits or the given seconds have passed.
//   dotnet run --project host -- --seconds N --web-url http://127.0.0.1:PORT/
// The web back end's address reaches the game through its own settings: the server list of AppConfig and the
// PlayerPrefs key under which ServerConfig finds the active server.
using System;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Config;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Unity;

namespace Host
{
	public static class Program
	{
		private const string ServerName = "host";

		private class HostServer : ServerConfig.Server
		{
			public HostServer(string baseUrl) : base(ServerName, baseUrl, "/poker/pokerkit/api/", baseUrl, "/images/", baseUrl + "/gameUnavailable") { }
		}

		public static int Main(string[] args)
		{
			float seconds = 10f;
			string webUrl = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--seconds": seconds = float.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture); break;
					case "--web-url": webUrl = args[i + 1].TrimEnd('/'); break;
					default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
				}
			}
			if (webUrl == null)
			{
				Console.Error.WriteLine("usage: host --seconds N --web-url http://127.0.0.1:PORT/");
				return 2;
			}
			AppConfig.Instance.serverList = new ServerList { Servers = new ServerConfig.Server[] { new HostServer(webUrl) } };
			PlayerPrefs.SetString(ServerConfig.LeverKey, ServerName);

			StartScene();
			StandInPlayer.Run(null, seconds);
			if (!StandInPlayer.quitRequested)
			{
				Application.Quit();
			}
			return 0;
		}

		/// <summary>
		/// The first scene: one root object holding the bootstrap and the reachability monitor it is
		/// given; its components wake together when the scene is loaded.
		/// </summary>
		public static GameObject StartScene()
		{
			GameObject root = new GameObject("Bootstrap");
			root.SetActive(false);
			NetReachabilityMonitor monitor = root.AddComponent<NetReachabilityMonitor>();
			PokerBootstrap bootstrap = root.AddComponent<PokerBootstrap>();
			bootstrap.netReachabilityMonitor = monitor;
			root.SetActive(true);
			return root;
		}
	}
}
