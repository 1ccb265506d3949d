// Stand-in for the DAPI client SDK's client, request and response (not the maker's code): a request names a method
// and a service and carries parameters; it is posted as a form to "<server>/dapi/" through the engine stand-in's WWW
// (so it travels in the player's web session), and the JSON answer ({"data": {...}} or {"error": "..."}) is handed to
// the callback on the frame loop. An HTTP error gives a response holding that error.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Wellezo.Dravalin
{
	public class DapiRequest
	{
		internal readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

		internal DapiRequest(string method, string service)
		{
			parameters["method"] = method;
			parameters["service"] = service;
		}

		public void AddParam(string name, string value)
		{
			parameters[name] = value;
		}
	}

	public class DapiResponse
	{
		private readonly Dictionary<string, object> data;
		private readonly string errorMessage;

		internal DapiResponse(Dictionary<string, object> data, string errorMessage)
		{
			this.data = data;
			this.errorMessage = errorMessage;
		}

		public Dictionary<string, object> GetData() { return data; }

		public string GetErrorMessage() { return errorMessage; }
	}

	public class DapiClientV2
	{
		private static DapiClientV2 defaultClient;
		private string userId;

		public DapiClientV2()
		{
			defaultClient = this;
		}

		public static DapiClientV2 GetDefaultClient()
		{
			return defaultClient ?? new DapiClientV2();
		}

		public void setUserInfo(string userId, string pushId)
		{
			this.userId = userId;
		}

		public DapiRequest CreateRequest(string method, string service)
		{
			return new DapiRequest(method, service);
		}

		/// <summary>The game declares its own callback delegate type (DapiResponseCallback): it is called with the response.</summary>
		public void SendRequest(DapiRequest request, Delegate callback, bool batched = true)
		{
			SendRequest(request, response => { if (callback != null) callback.DynamicInvoke(response); }, batched);
		}

		public void SendRequest(DapiRequest request, Action<DapiResponse> callback, bool batched = true)
		{
			WWWForm form = new WWWForm();
			foreach (KeyValuePair<string, string> p in request.parameters) form.AddField(p.Key, p.Value);
			if (userId != null) form.AddField("userId", userId);
			WellezoEventManager.Runner.StartCoroutine(Send(new WWW(DravalinBlackBox.ServerUrl + "/dapi/", form), callback));
		}

		private static IEnumerator Send(WWW www, Action<DapiResponse> callback)
		{
			yield return www;
			DapiResponse response;
			if (!string.IsNullOrEmpty(www.error))
			{
				response = new DapiResponse(null, www.error);
			}
			else
			{
				Dictionary<string, object> answer = (Dictionary<string, object>)FromJson(JsonDocument.Parse(www.text).RootElement);
				object data, error;
				answer.TryGetValue("data", out data);
				answer.TryGetValue("error", out error);
				response = new DapiResponse(data as Dictionary<string, object>, error as string);
			}
			if (callback != null) callback(response);
		}

		private static object FromJson(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> d = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = FromJson(p.Value);
					return d;
				case JsonValueKind.Array:
					List<object> l = new List<object>();
					foreach (JsonElement i in e.EnumerateArray()) l.Add(FromJson(i));
					return l;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.GetInt64();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}
