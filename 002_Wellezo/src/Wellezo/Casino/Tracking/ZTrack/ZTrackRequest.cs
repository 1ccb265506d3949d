using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Wellezo.Core.Util;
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
			: base(ZTrackEndpoint,
				RequestPriority.Normal,
				DefaultInitialBackoffInMilliseconds,
				DefaultBackoffMultiplier,
				DefaultMaximumRetries,
				DefaultAutomaticallyRetry)
		{
			this.lockObject = new object();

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

			if (this.childUrl == null ||
			    this.childUrl == string.Empty)
			{
				SparseEventCollector.CollectEvent("network_ztrack_request_assemble_parameters_end");
				return;
			}

			if (this.childUrl.EndsWith("?"))
			{
				this.childUrl += "snid=" + SocialManager.Instance.GetSnid() + "&data=";
			}
			else
			{
				this.childUrl += "&snid=" + SocialManager.Instance.GetSnid() + "&data=";
			}

			List<string> dataList = new List<string>();

			lock (this.lockObject)
			{
				foreach (ZTrackItem item in this.ztrackData)
				{
					if (item.ZTrackKeys.Count != item.ZTrackValues.Count)
					{
						Log.Error("Mismatch in tracking data count");
						break;
					}
					
					using (DisposableDictionary<string, object> data = new DisposableDictionary<string, object>())
					{
						using (Base64Writer base64Writer = new Base64Writer())
						{
							for (int itemIndex = 0; itemIndex < item.ZTrackKeys.Count; ++itemIndex)
							{
								data[item.ZTrackKeys[itemIndex]] = item.ZTrackValues[itemIndex];
							}

							base64Writer.WriteNamePrefixedDictionary(Data, data);
	#if UNITY_EDITOR
							this.Responses.Add(base64Writer.GetData());
	#endif
							dataList.Add(Base64.Encode(base64Writer.GetData()));
						}
					}
				}
			}

			DisposableDictionary<string, object> dataDictionary = new DisposableDictionary<string, object>();
			dataDictionary[Data] = dataList;
			string dataString;

			using (Base64JsonWriter writer = new Base64JsonWriter())
			{
				writer.Write(JSON.FromObject(dataDictionary));
				dataString = writer.ToString();
			}
			
			this.bodyParts.Enqueue(dataString);
				
			using (HMACSHA256 hmac = new HMACSHA256(System.Text.Encoding.UTF8.GetBytes(Wellezo.Payment.Impl.ServerCommon.SecretKey)))
			{
				string sig = Convert.ToBase64String(hmac.ComputeHash(System.Text.Encoding.UTF8.GetBytes(dataString)));
				this.childUrl += "&sig=" + sig;
			}
				
			Log.Info("Child URL: " + this.childUrl);
			
			SparseEventCollector.CollectEvent("network_ztrack_request_assemble_parameters_end");
		}

		protected override void HandleRawResponse(bool success, int errorCode, byte[] rawData)
		{
			SparseEventCollector.CollectEvent("network_ztrack_request_handle_raw_response_start");

			try
			{
				if (this.callback != null)
				{
					this.callback(success, errorCode, rawData);
				}
			}
			catch (Exception)
			{
			}
			
			this.Dispose();
			
			SparseEventCollector.CollectEvent("network_ztrack_request_handle_raw_response_end");
		}
		
		public void Send(ZTrackResponseHandler callback)
		{
			this.Send(callback, (int)RequestPriority.Normal);
		}

		public void Send(ZTrackResponseHandler callback, int priority)
		{
			SparseEventCollector.CollectEvent("network_ztrack_request_send_start");

			this.callback = callback;
			
			base.Send(NetworkDisconnectBehaviour.WaitForConnection, priority, false);
			
			SparseEventCollector.CollectEvent("network_ztrack_request_send_end");
		}
	}
}
