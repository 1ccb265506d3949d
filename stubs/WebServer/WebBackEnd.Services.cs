// Stand-in for the game's web back end, part 3 (not the real server): the casino services.
//  - /track/ZTrackUC.php (ZTrackRequest): POST "data", the base64 of {"data":[<item>...]}, each item the base64 of
//    {"data":{<tracked keys and values>}}; the batches are kept in trackedBatches, in the order they came.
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

		/// <summary>Answers the paths of the services; false when the path is none of theirs.</summary>
		private bool ServicesPath(HttpListenerContext context, string path, Dictionary<string, string> parameters)
		{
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
