// Stand-in for the game's web back end (not the real server). Answers what the client's own builders send:
//  - ep.php: query "json=&<key>=<json>&<key2>=<json>...&POST=1" (EPRequest.AssembleParameters); the command name
//    is under "cmd"; the reply is a JSON object, with "error" holding an EPErrorCode when the command fails.
//  - api/: query "action=<name>&ajax=<json>" (AjaxRequest.AssembleParameters), the ajax object holding "@action",
//    "@<option>", "access_token", "signed_request", "reqid" and "sid"; the reply is {"success","code","action",
//    "message"} plus the action's data. A user action without a session or credential is refused with HTTP 403.
//  - .../gameUnavailable (the active server's gameUnavailableUrl): {} while the game is available, else
//    {"messageTitle","messageBody"} (an empty body when only a title is given).
// Any other path gets a plain-text 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace WebServer
{
	public partial class WebBackEnd
	{
		// EPErrorCode values of the client
		public const int MissingParams = -994;
		public const int InvalidCommand = -996;

		public const string CommandKey = "cmd";

		private readonly HttpListener listener = new HttpListener();
		private readonly List<Dictionary<string, object>> smartFoxServers = new List<Dictionary<string, object>>();
		public readonly Dictionary<string, string> levers = new Dictionary<string, string>();
		public readonly Dictionary<string, int> featureEnables = new Dictionary<string, int>();
		/// <summary>The title and body of the game-unavailable message; null while the game is available.</summary>
		public string[] gameUnavailableMessage;
		private Thread thread;

		public string baseUrl { get; private set; }

		/// <summary>Adds a game server to the list that getSfxServers answers: "host:port[:type]".</summary>
		public void AddSmartFoxServer(string spec)
		{
			string[] parts = spec.Split(':');
			Dictionary<string, object> server = new Dictionary<string, object>();
			server["sfx"] = parts[0];
			server["port"] = int.Parse(parts[1]);
			server["sfxtype"] = parts.Length > 2 ? parts[2] : "normal";
			server["totalUsers"] = 0;
			smartFoxServers.Add(server);
		}

		public void Start(int port)
		{
			baseUrl = "http://127.0.0.1:" + port;
			listener.Prefixes.Add(baseUrl + "/");
			listener.Start();
			thread = new Thread(Serve) { IsBackground = true, Name = "WebBackEnd" };
			thread.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		private void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				try { Answer(context); }
				catch (Exception e) { try { Reply(context, 500, "text/plain", e.Message); } catch (Exception) { } Console.Error.WriteLine(e); }
			}
		}

		private void Answer(HttpListenerContext context)
		{
			if (EconomyEndpoint(context)) return;
			string path = context.Request.Url.AbsolutePath;
			string query = context.Request.Url.Query.TrimStart('?');
			Dictionary<string, string> parameters = ParseForm(query);
			if (context.Request.HasEntityBody)
			{
				using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
				{
					foreach (KeyValuePair<string, string> p in ParseForm(reader.ReadToEnd())) parameters[p.Key] = p.Value;
				}
			}
			if (path.EndsWith("/ep.php"))
			{
				ReadSession(context.Request, parameters);
				Dictionary<string, object> reply = Endpoint(parameters);
				StartSession(context.Response, reply);
				Reply(context, 200, "application/json", JsonSerializer.Serialize(reply));
			}
			else if (path.EndsWith("/api/"))
			{
				ReadSession(context.Request, parameters);
				int status;
				Dictionary<string, object> reply = Ajax(parameters, out status);
				Reply(context, status, "application/json", JsonSerializer.Serialize(reply));
			}
			else if (path.EndsWith("/gameUnavailable"))
			{
				Dictionary<string, object> reply = new Dictionary<string, object>();
				if (gameUnavailableMessage != null)
				{
					reply["messageTitle"] = gameUnavailableMessage[0];
					reply["messageBody"] = gameUnavailableMessage.Length > 1 ? gameUnavailableMessage[1] : string.Empty;
				}
				Reply(context, 200, "application/json", JsonSerializer.Serialize(reply));
			}
			else if (!DapiPath(context, path, parameters) && !ServicesPath(context, path, parameters))
			{
				Reply(context, 404, "text/plain", "Not Found: " + path);
			}
		}

		private Dictionary<string, object> Endpoint(Dictionary<string, string> parameters)
		{
			Dictionary<string, object> reply = new Dictionary<string, object>();
			string command;
			if (!parameters.ContainsKey("POST") || !TryGetJsonString(parameters, CommandKey, out command))
			{
				reply["error"] = MissingParams;
				return reply;
			}
			switch (command)
			{
				case "getSfxServers":
					Dictionary<string, object> list = new Dictionary<string, object>();
					for (int i = 0; i < smartFoxServers.Count; i++) list[(i + 1).ToString()] = smartFoxServers[i];
					reply["sfxlist"] = list;
					break;
				default:
					if (!BanCheck(AuthEndpoint(command, parameters, reply), reply) && !GiftsEndpoint(command, parameters, reply)
						&& !ProfileEndpoint(command, parameters, reply) && !BonusEndpoint(command, parameters, reply)
						&& !TablesEndpoint(command, parameters, reply) && !FriendsEndpoint(command, parameters, reply)
						&& !ServicesEndpoint(command, parameters, reply) && !DailyDripEndpoint(command, parameters, reply)) reply["error"] = InvalidCommand;
					break;
			}
			return reply;
		}

		private Dictionary<string, object> Ajax(Dictionary<string, string> parameters, out int status)
		{
			string action;
			parameters.TryGetValue("action", out action);
			Dictionary<string, object> reply = new Dictionary<string, object>();
			reply["action"] = action;
			JsonElement ajax = default(JsonElement);
			string ajaxText;
			bool parsed = parameters.TryGetValue("ajax", out ajaxText);
			if (parsed)
			{
				try { ajax = JsonDocument.Parse(ajaxText).RootElement; }
				catch (JsonException) { parsed = false; }
			}
			JsonElement actionValue;
			if (action == null || !parsed || ajax.ValueKind != JsonValueKind.Object
				|| !ajax.TryGetProperty("@action", out actionValue) || actionValue.ToString() != action)
			{
				return Fail(reply, out status, 400, "Bad request");
			}
			switch (action)
			{
				case "getLevers":
					if (!HasCredential(ajax)) return Fail(reply, out status, 403, "Forbidden: no session");
					reply["featureLevers"] = levers;
					reply["featureEnables"] = featureEnables;
					break;
				default:
					if (Array.IndexOf(FriendsActions, action) >= 0)
					{
						if (!HasCredential(ajax)) return Fail(reply, out status, 403, "Forbidden: no session");
						FriendsAjax(action, ajax, reply);
						break;
					}
					if (ProfileAjax(action, parameters, ajax, reply) || BonusAjax(action, parameters, ajax, reply)
						|| TablesAjax(action, parameters, reply) || ShootoutAjax(action, parameters, reply) || SlotsAjax(action, ajax, reply)
						|| EconomyAjax(action, ajax, reply) || LeaguesAjax(action, parameters, ajax, reply)
						|| MessagingAjax(action, parameters, ajax, reply) || AdsAjax(action, parameters, ajax, reply) || CustomizedSaleAjax(action, reply)
						|| FeedbackAjax(action, parameters, ajax, reply) || ZadeAjax(action, ajax, reply) || LikesAjax(action, parameters, ajax, reply)
						|| AgeAjax(action, parameters, ajax, reply)) break;
					if (!ServicesAjax(action, ajax, reply, out status)) return reply;
					break;
			}
			reply["success"] = true;
			reply["code"] = 0;
			reply["message"] = string.Empty;
			status = 200;
			return reply;
		}

		private static bool HasCredential(JsonElement ajax)
		{
			foreach (string key in new[] { "sid", "access_token", "signed_request" })
			{
				JsonElement value;
				if (ajax.TryGetProperty(key, out value) && value.ValueKind == JsonValueKind.String && value.GetString().Length > 0) return true;
			}
			return false;
		}

		private static Dictionary<string, object> Fail(Dictionary<string, object> reply, out int status, int httpStatus, string message, int code = 0)
		{
			status = httpStatus;
			reply["success"] = false;
			reply["code"] = code != 0 ? code : httpStatus;
			reply["message"] = message;
			return reply;
		}

		private static bool TryGetJsonString(Dictionary<string, string> parameters, string key, out string value)
		{
			value = null;
			string raw;
			if (!parameters.TryGetValue(key, out raw)) return false;
			try
			{
				JsonElement element = JsonDocument.Parse(raw).RootElement;
				value = element.ValueKind == JsonValueKind.String ? element.GetString() : element.ToString();
				return true;
			}
			catch (JsonException)
			{
				return false;
			}
		}

		private static Dictionary<string, string> ParseForm(string text)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			foreach (string pair in text.Split('&'))
			{
				if (pair.Length == 0) continue;
				int eq = pair.IndexOf('=');
				string key = Uri.UnescapeDataString((eq < 0 ? pair : pair.Substring(0, eq)).Replace('+', ' '));
				string value = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
				result[key] = value;
			}
			return result;
		}

		private static void Reply(HttpListenerContext context, int status, string contentType, string body)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = contentType;
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}
}
