// Stand-in for the game's web back end (not the real server): a console program that answers the
// ep.php endpoint and the api/ Ajax actions on a loopback port given on its command line.
//   WebServer --port 8080 [--sfx 127.0.0.1:9339[:normal]]... [--lever name=value]... [--feature name=0|1]...
//             [--game-unavailable "title[|body]"] [--secure-guest email:password]... [--experiment name=variant]...
//             [--feedback-option "ID|description"]... [--local-notif "type|delaySeconds|body"]...
//             [--package sku:chips:price]...
//             [--zoom 127.0.0.1:9400] [--friend zid:zid]... [--leagues-season-over]
using System;
using System.Threading;

namespace WebServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			WebBackEnd server = new WebBackEnd();
			// The Sit-n-Go prizes (first, second, third place) that the game-server stand-in pays; --lever may change them.
			server.levers["feature.UnifiedClient.SitNGoPrizeDistribution"] = "50,30,20";
			int port = 0;
			for (int i = 0; i < args.Length; i += 2)
			{
				string value = i + 1 < args.Length ? args[i + 1] : null;
				switch (args[i])
				{
					case "--port": port = int.Parse(value); break;
					case "--sfx": server.AddSmartFoxServer(value); break;
					case "--lever": server.levers[value.Substring(0, value.IndexOf('='))] = value.Substring(value.IndexOf('=') + 1); break;
					case "--experiment": server.experiments[value.Substring(0, value.IndexOf('='))] = int.Parse(value.Substring(value.IndexOf('=') + 1)); break;
					case "--feedback-option": server.feedbackOptions.Add(value); break;
					case "--local-notif": server.localNotifications.Add(value); break;
					case "--feature": server.featureEnables[value.Substring(0, value.IndexOf('='))] = int.Parse(value.Substring(value.IndexOf('=') + 1)); break;
					case "--game-unavailable": server.gameUnavailableMessage = value.Split('|'); break;
					case "--package": server.AddPackage(value); break;
					case "--zoom": server.zoomServer = value; break;
					case "--friend": server.AddFriends(value); break;
					case "--message": server.AddMessage(value); break;
					case "--ban": server.AddBan(value); break;
					case "--leagues-season-over": server.leaguesPostseason = true; i--; break;
					case "--secure-guest": server.AddSecureGuest(value.Substring(0, value.IndexOf(':')), value.Substring(value.IndexOf(':') + 1)); break;
					default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
				}
			}
			if (port <= 0)
			{
				Console.Error.WriteLine("usage: WebServer --port N [--sfx host:port[:type]] [--lever name=value] [--feature name=0|1]");
				return 2;
			}
			server.Start(port);
			Console.WriteLine("web back end listening on " + server.baseUrl);
			using (ManualResetEvent quit = new ManualResetEvent(false))
			{
				Console.CancelKeyPress += delegate(object s, ConsoleCancelEventArgs e) { e.Cancel = true; quit.Set(); };
				quit.WaitOne();
			}
			server.Stop();
			return 0;
		}
	}
}
