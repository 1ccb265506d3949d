// Stand-in for the game's web back end, unified messaging (not the real server):
//  - api/ "getMessagingPopups": the popups of the campaigns (--message "id|prefab|title|body[|trigger]", the trigger
//    being the client's MessagingTrigger reason, AuthenticationComplete when none is given) whose trigger is the one
//    the client sends in "triggerInfo" and that the session's user has not accepted or closed yet:
//    {"popups": [{"id","messageId","triggerId","prefabName","hasXOut","callbackTriggers","values": {"titleTxt","bodyTxt",
//    "okAct","okTxt"}}]}.
//  - api/ "registerPopupDisplayed": what the user did with a popup (displayed, accepted, canceled), kept per user.
using System.Collections.Generic;
using System.Text.Json;

namespace WebServer
{
	public partial class WebBackEnd
	{
		public readonly List<string[]> messages = new List<string[]>();

		/// <summary>Per user, per popup id, the actions registered, in order.</summary>
		public readonly Dictionary<string, Dictionary<int, List<string>>> messageActions = new Dictionary<string, Dictionary<int, List<string>>>();

		public void AddMessage(string campaign)
		{
			lock (messages) messages.Add(campaign.Split('|'));
		}

		private bool MessagingAjax(string action, Dictionary<string, string> parameters, JsonElement ajax, Dictionary<string, object> reply)
		{
			if (action != "getMessagingPopups" && action != "registerPopupDisplayed") return false;
			string zid = SessionZid(parameters) ?? string.Empty;
			lock (messages)
			{
				Dictionary<int, List<string>> actions;
				if (!messageActions.TryGetValue(zid, out actions)) messageActions[zid] = actions = new Dictionary<int, List<string>>();
				if (action == "registerPopupDisplayed")
				{
					int id = int.Parse(AjaxString(ajax, "popupId"));
					if (!actions.ContainsKey(id)) actions[id] = new List<string>();
					actions[id].Add(AjaxString(ajax, "callbackAction"));
					return true;
				}

				JsonElement trigger;
				string reason = ajax.TryGetProperty("triggerInfo", out trigger) ? AjaxString(trigger, "reason") : null;
				List<object> popups = new List<object>();
				foreach (string[] campaign in messages)
				{
					int id = int.Parse(campaign[0]);
					string campaignTrigger = campaign.Length > 4 ? campaign[4] : "AuthenticationComplete";
					List<string> done;
					if (campaignTrigger != reason || (actions.TryGetValue(id, out done) && (done.Contains("accepted") || done.Contains("canceled")))) continue;
					popups.Add(new Dictionary<string, object> {
						{ "id", id }, { "messageId", id }, { "triggerId", id }, { "prefabName", campaign[1] }, { "hasXOut", true },
						{ "callbackTriggers", new List<object> { "displayed", "accepted", "canceled" } },
						{ "values", new Dictionary<string, object> { { "titleTxt", campaign[2] }, { "bodyTxt", campaign[3] }, { "okAct", "dismiss" }, { "okTxt", "OK" } } } });
				}
				reply["popups"] = popups;
			}
			return true;
		}
	}
}
