/*
 * Sends a batch of ZTrackItems to the tracking endpoint as one signed POST. The items and the
 * callback are guarded by a lock, because Dispose and AssembleParameters both touch them.
 * AssembleParameters encodes the body when the request is assembled. HandleRawResponse passes the
 * reply to the caller's callback and then disposes the request, so an instance is not reused after
 * its response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Wellezo.Core.Util;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Tracking.ZTrack
{
	public class ZTrackRequest : ServerRequest
	{
		public delegate void ZTrackResponseHandler(bool success, int errorCode, byte[] rawData);

		public const string LogChannel = "ZTrackRequest";
		
		private const long DefaultInitialBackoffInMilliseconds = 100;
		private const int DefaultBackoffMultiplier = 1;
		private const int DefaultMaximumRetries = 5;
		private const bool DefaultAutomaticallyRetry = true;

		private const string Snid = "snid";
		private const string Data = "data";
		private const string ZtrackEndpoint = "/track/ZTrackUC.php";
		
		private object lockObject;
		
		private List<ZTrackItem> ztrackData;
		private ZTrackResponseHandler callback;

		public ZTrackRequest(params ZTrackItem[] ztrackItems)
			: base(ServerConfig.activeServer.baseUrl + ZtrackEndpoint)
		{
			// Up to 5 retries starting from a 100 ms backoff with multiplier 1; the base request
			// applies these values.
			this.SetBackoff(DefaultInitialBackoffInMilliseconds,
				DefaultBackoffMultiplier,
				DefaultMaximumRetries,
				DefaultAutomaticallyRetry);
			this.lockObject = new object();

			// A null array becomes an empty batch, which still posts an empty list.
			if (ztrackItems == null)
			{
				ztrackItems = new ZTrackItem[0];
			}
			
			this.ztrackData = new List<ZTrackItem>(ztrackItems);
		}

		public ZTrackRequest(IEnumerable<ZTrackItem> ztrackItems)
			: this((ztrackItems != null) ? ztrackItems.ToArray() : new ZTrackItem[0])
		{
		}

		/// <summary>
		/// The items this request sends.
		/// </summary>
		public List<ZTrackItem> ztrackItems
		{
			get
			{
				return this.ztrackData;
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			SparseEventCollector.CollectEvent("network_ztrack_request_dispose_start");

			base.Dispose(disposing);

			if (disposing)
			{
				lock (this.lockObject)
				{
					this.callback = null;
					this.ztrackData.Clear();
				}
			}
			
			SparseEventCollector.CollectEvent("network_ztrack_request_dispose_end");
		}

		protected override void AssembleParameters()
		{
			SparseEventCollector.CollectEvent("network_ztrack_request_assemble_parameters_start");

			User user = CasinoApp.Instance.user;
			// snid goes in the query string, passed as null when the user or any link in its data
			// is missing.
			this.AddQueryParameter(Snid, (user != null && user.userData != null && user.userData.snid != null) ? user.userData.snid.value : null);

			List<string> dataList = new List<string>();

			lock (this.lockObject)
			{
				foreach (ZTrackItem item in this.ztrackData)
				{
					// An item whose key and value lists differ in length is logged and left out;
					// the rest of the batch still goes.
					if (item.ZTrackKeys.Count != item.ZTrackValues.Count)
					{
						Log.Error("Mismatch in tracking data count");
						continue;
					}
					
					Dictionary<string, object> data = new Dictionary<string, object>();
					for (int itemIndex = 0; itemIndex < item.ZTrackKeys.Count; ++itemIndex)
					{
						data[item.ZTrackKeys[itemIndex]] = item.ZTrackValues[itemIndex];
					}

					// Each item becomes base64 of {"data":{...}}, and the list of those strings is
					// wrapped the same way, so two items post as base64 of
					// {"data":["<item1>","<item2>"]}.
					dataList.Add(ToBase64Json(Data, data));
				}
			}

			string dataString = ToBase64Json(Data, dataList);
			
			this.AddPostParameter(Data, dataString);
				
			// The signature is an HMAC-SHA256 of exactly the posted data string, base64 encoded
			// and URL-escaped into the "sig" query parameter; changing dataString after this point
			// would break the match.
			using (HMACSHA256 hmac = new HMACSHA256(System.Text.Encoding.UTF8.GetBytes(Wellezo.Payment.Impl.ServerCommon.SecretKey)))
			{
				string sig = Convert.ToBase64String(hmac.ComputeHash(System.Text.Encoding.UTF8.GetBytes(dataString)));
				this.AddQueryParameter("sig", WWW.EscapeURL(sig));
			}
				
			Log.Info("ZTrack URL: " + this.Url);
			
			SparseEventCollector.CollectEvent("network_ztrack_request_assemble_parameters_end");
		}

		/// <summary>
		/// The base64 text of the JSON object that holds the value under its name.
		/// </summary>
		private static string ToBase64Json(string name, object value)
		{
			Dictionary<string, object> named = new Dictionary<string, object>();
			named[name] = value;
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(LitJson.JsonMapper.ToJson(named)));
		}

		protected override void HandleRawResponse(bool success, int errorCode, byte[] rawData)
		{
			SparseEventCollector.CollectEvent("network_ztrack_request_handle_raw_response_start");

			// Exceptions from the callback are logged and swallowed so that the Dispose below
			// still runs.
			try
			{
				if (this.callback != null)
				{
					this.callback(success, errorCode, rawData);
				}
			}
			catch (Exception e)
			{
				Log.Error("ZTrack response callback threw: " + e);
			}
			
			// The request disposes itself after every response, success or failure, which clears
			// its items and callback.
			this.Dispose();
			
			SparseEventCollector.CollectEvent("network_ztrack_request_handle_raw_response_end");
		}
		
		/// <summary>
		/// Tracking is not vital: the app runs on when it fails, and the items are sent again later.
		/// </summary>
		public override bool IsVital()
		{
			return false;
		}

		/// <summary>
		/// Tracking goes out at a low priority, after the requests that the app needs.
		/// </summary>
		public void Send(ZTrackResponseHandler callback)
		{
			this.Send(callback, ServerRequestPriority.Low);
		}

		/// <summary>
		/// The callback is stored before base.Send so that it is in place for HandleRawResponse.
		/// </summary>
		public void Send(ZTrackResponseHandler callback, int priority)
		{
			SparseEventCollector.CollectEvent("network_ztrack_request_send_start");

			this.callback = callback;
			
			base.Send(priority);
			
			SparseEventCollector.CollectEvent("network_ztrack_request_send_end");
		}
	}
}
