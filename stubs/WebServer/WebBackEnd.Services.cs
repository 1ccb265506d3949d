// Stand-in for the game's web back end (not the real server): the casino services.
//  - any path under /images/: the file asked for, as an empty placeholder (no art here); its path is kept in servedFiles.
//  - /track/ZTrackUC.php (ZTrackRequest): POST "data", the base64 of {"data":[<item>...]}, each item the base64 of
//    {"data":{<tracked keys and values>}}; the batches are kept in trackedBatches, in the order they came.
//  - Ajax "preAuthAppConfig" (no session needed) and, for a user with a session or credential, "postAuthAppConfig",
//    "getExperiments" ({"exps":[{"n","v"}...]} from --experiment name=variant) and "getFeedbackOptions"
//    ({"FeedbackOptions":[{"ID","ORDER_ID","DESC"}...]} from --feedback-option "ID|description"; without any
//    option the reply has no "FeedbackOptions").
//  - EP "getLocalNotifs": {"localNotifs":{"<LocalNotificationType>":{"body","delay"}...}} from --local-notif "type|delay|body".
//  - EP "getNotificationSettings" answers {"optins":{"<key>":1|0...}}; "setNotificationSettings" takes "optins" and keeps them.
//  - EP "setDeviceToken" (in a session): the device's push token ("token") is kept for the session's zid in deviceTokens
//    and printed ("push: device token <token> for zid <zid>").
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.Json;

namespace WebServer
{
	public partial class WebBackEnd
	{
		/// <summary>The tracking batches received, each a list of items (the tracked keys and their values as JSON).</summary>
		public readonly List<List<Dictionary<string, JsonElement>>> trackedBatches = new List<List<Dictionary<string, JsonElement>>>();

		public readonly Dictionary<string, int> experiments = new Dictionary<string, int>();
		public readonly List<string> feedbackOptions = new List<string>();

		/// <summary>Fills the reply of a service's Ajax action; false (with the reply failed) for an unknown action or a user action without a session.</summary>
		private bool ServicesAjax(string action, JsonElement ajax, Dictionary<string, object> reply, out int status)
		{
			status = 200;
			if (action == "preAuthAppConfig") return true;
			if (action != "postAuthAppConfig" && action != "getExperiments" && action != "getFeedbackOptions")
			{
				Fail(reply, out status, 200, "Unknown action: " + action, 404);
				return false;
			}
			if (!HasCredential(ajax))
			{
				Fail(reply, out status, 403, "Forbidden: no session");
				return false;
			}
			if (action == "getExperiments")
			{
				List<Dictionary<string, object>> exps = new List<Dictionary<string, object>>();
				foreach (KeyValuePair<string, int> e in experiments) exps.Add(new Dictionary<string, object> { { "n", e.Key }, { "v", e.Value } });
				reply["exps"] = exps;
			}
			else if (action == "getFeedbackOptions" && feedbackOptions.Count > 0)
			{
				List<Dictionary<string, object>> options = new List<Dictionary<string, object>>();
				foreach (string option in feedbackOptions)
				{
					options.Add(new Dictionary<string, object> { { "ID", option.Split('|')[0] }, { "ORDER_ID", options.Count }, { "DESC", option.Substring(option.IndexOf('|') + 1) } });
				}
				reply["FeedbackOptions"] = options;
			}
			return true;
		}

		public readonly List<string> localNotifications = new List<string>();

		/// <summary>Fills the reply of a service's EP command; false when the command is none of theirs.</summary>
		public readonly Dictionary<string, int> notificationOptIns = new Dictionary<string, int>();

		/// <summary>The push token each zid's device sent last.</summary>
		public readonly Dictionary<string, string> deviceTokens = new Dictionary<string, string>();

		private bool ServicesEndpoint(string command, Dictionary<string, string> parameters, Dictionary<string, object> reply)
		{
			string optIns, deviceToken;
			if (command == "setDeviceToken")
			{
				string zid = SessionZid(parameters);
				if (zid == null || !TryGetJsonString(parameters, "token", out deviceToken) || deviceToken.Length == 0)
				{
					reply["error"] = MissingParams;
					return true;
				}
				lock (deviceTokens) deviceTokens[zid] = deviceToken;
				Console.WriteLine("push: device token " + deviceToken + " for zid " + zid);
				return true;
			}
			if (command == "setNotificationSettings" && TryGetJsonString(parameters, "optins", out optIns))
			{
				foreach (KeyValuePair<string, int> optIn in JsonSerializer.Deserialize<Dictionary<string, int>>(optIns)) lock (notificationOptIns) notificationOptIns[optIn.Key] = optIn.Value;
			}
			if (command == "getNotificationSettings" || command == "setNotificationSettings")
			{
				lock (notificationOptIns) reply["optins"] = new Dictionary<string, int>(notificationOptIns);
				return true;
			}
			if (command != "getLocalNotifs") return false;
			Dictionary<string, object> notifications = new Dictionary<string, object>();
			foreach (string notification in localNotifications)
			{
				string[] parts = notification.Split(new[] { '|' }, 3);
				notifications[parts[0]] = new Dictionary<string, object> { { "delay", double.Parse(parts[1]) }, { "body", parts[2] } };
			}
			reply["localNotifs"] = notifications;
			return true;
		}

		/// <summary>Answers the paths of the services; false when the path is none of theirs.</summary>
		/// <summary>The paths of the files served, in order.</summary>
		public readonly List<string> servedFiles = new List<string>();

		private bool ServicesPath(HttpListenerContext context, string path, Dictionary<string, string> parameters)
		{
			if (path.Contains("/images/"))
			{
				// the file asked for: there is no art here, so an empty placeholder
				lock (servedFiles) servedFiles.Add(path);
				Reply(context, 200, "application/octet-stream", string.Empty);
				return true;
			}
			if (path.EndsWith("/track/ZTrackUC.php"))
			{
				string data;
				if (!parameters.TryGetValue("data", out data)) { Reply(context, 400, "text/plain", "no data"); return true; }
				List<Dictionary<string, JsonElement>> batch = new List<Dictionary<string, JsonElement>>();
				foreach (JsonElement item in FromBase64Json(data).GetProperty("data").EnumerateArray())
				{
					batch.Add(JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(FromBase64Json(item.GetString()).GetProperty("data").GetRawText()));
				}
				lock (trackedBatches) trackedBatches.Add(batch);
				Console.WriteLine("ztrack: batch of " + batch.Count + " items");
				Reply(context, 200, "application/json", "{\"success\":true,\"count\":" + batch.Count + "}");
				return true;
			}
			return false;
		}

		private static JsonElement FromBase64Json(string text)
		{
			return JsonDocument.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(text))).RootElement;
		}
	}
}
