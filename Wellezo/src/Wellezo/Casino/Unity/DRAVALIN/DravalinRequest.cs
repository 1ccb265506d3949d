using System;
using System.Collections.Generic;
using Wellezo.Dravalin;

namespace Wellezo.Casino.Unity.DRAVALIN
{
	/// <summary>
	/// A DAPI call of the game itself, posted through DRAVALINUnityWebRequest to the active server's "dapi/" path;
	/// the callback gets the response, or null when the call failed.
	/// </summary>
	public abstract class DravalinRequest
	{
		protected readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

		protected DravalinRequest(string method, string service)
		{
			parameters["method"] = method;
			parameters["service"] = service;
		}

		public void Send(Action<IWebRequest, IWebResponse> callback)
		{
			DRAVALINUnityWebRequest request = new DRAVALINUnityWebRequest();
			request.Url = GlobalConfig.current.RootUrl + "/dapi/";
			request.Parameters = parameters;
			request.OnResponse = (req, res) => callback(req, string.IsNullOrEmpty(res.Error) ? res : null);
			request.Send();
		}
	}

	/// <summary>Closes the guest's game token by signing the user in: the session the DAPI calls then run in.</summary>
	public class StartThreeSignInProcess : DravalinRequest
	{
		public string tokenID
		{
			set { parameters["tokenId"] = value ?? string.Empty; }
		}

		public StartThreeSignInProcess(ulong zid, string userId) : base("startThreeSignIn", "session")
		{
			parameters["zid"] = zid.ToString();
			parameters["userId"] = userId;
		}
	}

	/// <summary>Asks the server for its secure time; the answer reads "time:&lt;seconds&gt;".</summary>
	public class TimeSyncRequest : DravalinRequest
	{
		public TimeSyncRequest() : base("sync", "time") { }
	}
}
