// Stand-in for the game's web back end, the feedback part (not the real server).
//  - api/ "sendFeedback" {"rating","feedbackId","popupId","triggerId"}: records the player's feedback (with the session's
//    zid) and acknowledges it ("res": "ok").
using System.Collections.Generic;
using System.Text.Json;

namespace WebServer
{
	public partial class WebBackEnd
	{
		/// <summary>The feedback received, oldest first: zid, rating and option id.</summary>
		public readonly List<string[]> feedbackReceived = new List<string[]>();

		private bool FeedbackAjax(string action, Dictionary<string, string> parameters, JsonElement ajax, Dictionary<string, object> reply)
		{
			if (action != "sendFeedback") return false;
			JsonElement rating, feedbackId;
			ajax.TryGetProperty("rating", out rating);
			ajax.TryGetProperty("feedbackId", out feedbackId);
			lock (feedbackReceived) feedbackReceived.Add(new string[] { SessionZid(parameters), rating.ToString(), feedbackId.ToString() });
			System.Console.WriteLine("feedback: rating " + rating + ", option " + feedbackId);
			reply["res"] = "ok";
			return true;
		}
	}
}
