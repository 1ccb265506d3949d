using Wellezo.Casino.Performance;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Wellezo.Casino.Network
{
	/// <summary>
	/// The base class for Server Requests.
	/// </summary>
	public abstract class ServerRequest : System.IDisposable
	{
		public const string Channel = "WWW";

		/// <summary>
		/// The default initial retry backoff duration in milliseconds.
		/// </summary>
		private const long DefaultInitialBackoffInMilliseconds = 100;

		/// <summary>
		/// The default retry backoff multiplier.
		/// </summary>
		private const int DefaultBackoffMultiplier = 1;

		/// <summary>
		/// The default maximum number of retries that a request will make.
		/// </summary>
		private const int DefaultMaximumRetries = 2;

		/// <summary>
		/// The default boolean indicating whether the request should automatically retry on timeout.
		/// </summary>
		private const bool DefaultAutomaticallyRetry = true;

		protected bool isDisposed;
		public bool enableManualMarker;
		public string manualMarkerName = "Server Request";
		private ManualMarker serverRequestPerformanceMarker;
		public long serverRequestElapsedTime;

		/// <summary>
		/// A dictionary of HTTP query parameters.
		/// </summary>
		private Dictionary<string, object> queryParameters;
		public IEnumerable<KeyValuePair<string, object>> QueryParameters
		{
			get
			{
				foreach(KeyValuePair<string, object> entry in queryParameters)
				{
					yield return entry;
				}
			}
		}

		/// <summary>
		/// A dictionary of HTTP POST parameters.
		/// </summary>
		private Dictionary<string, object> postParameters;
		public IEnumerable<KeyValuePair<string, object>> PostParameters
		{
			get
			{
				foreach (KeyValuePair<string, object> entry in postParameters)
				{
					yield return entry;
				}
			}
		}

		/// <summary>
		/// The initial retry backoff duration in milliseconds.
		/// </summary>
		protected long initialBackoffInMilliseconds;

		/// <summary>
		/// The retry backoff multiplier.
		/// </summary>
		protected int backoffMultiplier;

		/// <summary>
		/// The maximum number of retries that a request will make.
		/// </summary>
		protected int maximumRetries;

		/// <summary>
		/// Boolean indicating whether the request should retry after a certain number of milliseconds.
		/// </summary>
		protected bool automaticallyRetry;

		/// <summary>
		/// The current request timeout in milliseconds.
		/// </summary>
		private long currentTimeoutInMilliseconds;

		/// <summary>
		/// The amount of times this request had been sent out.
		/// </summary>
		private uint sendCount;

		/// <summary>
		/// The priority of this request.
		/// </summary>
		private int m_priority;
		public int priority
		{
			get
			{
				return m_priority;
			}
			private set
			{
				m_priority = value;
			}
		}

		/// <summary>
		/// The handler for responses to this request.
		/// </summary>
		private ServerRequestResponseHandler m_responseHandler;
		public ServerRequestResponseHandler responseHandler
		{
			get
			{
				return m_responseHandler;
			}
			private set
			{
				m_responseHandler = value;
			}
		}

		/// <summary>
		/// The base URL address for request.
		/// </summary>
		private string m_baseUrl;
		protected string baseUrl
		{
			private get
			{
				return m_baseUrl;
			}
			set
			{
				m_baseUrl = value;
			}
		}

		/// <summary>
		/// The priority of the requests that load a feature at start.
		/// </summary>
		public const int InitPriority = ServerRequestPriority.High;

		/// <summary>
		/// The time (<c>Time.realtimeSinceStartup</c>) before which a retried request waits in the queue.
		/// </summary>
		internal float retryTime;

		/// <summary>
		/// The HTTP method: POST when there are post parameters, else GET.
		/// </summary>
		public string Method
		{
			get
			{
				return (this.postParameters.Count > 0) ? "POST" : "GET";
			}
		}

		/// <summary>
		/// The base URL followed by the query parameters, whose values the request types give already escaped.
		/// </summary>
		public string Url
		{
			get
			{
				List<string> pairs = new List<string>();
				foreach (KeyValuePair<string, object> entry in this.queryParameters)
				{
					pairs.Add(entry.Key + "=" + entry.Value);
				}
				return (pairs.Count == 0) ? this.baseUrl : this.baseUrl + "?" + string.Join("&", pairs.ToArray());
			}
		}

		/// <summary>
		/// The form-encoded post parameters, or null when there are none.
		/// </summary>
		public byte[] PostData
		{
			get
			{
				if (this.postParameters.Count == 0)
				{
					return null;
				}
				List<string> pairs = new List<string>();
				foreach (KeyValuePair<string, object> entry in this.postParameters)
				{
					pairs.Add(WWW.EscapeURL(entry.Key) + "=" + WWW.EscapeURL(entry.Value.ToString()));
				}
				return System.Text.Encoding.UTF8.GetBytes(string.Join("&", pairs.ToArray()));
			}
		}

		/// <summary>
		/// Cancels this request: it leaves the queue and its response is dropped.
		/// </summary>
		public void Cancel()
		{
			this.Dispose();
		}

		protected ServerRequest()
		{
			this.queryParameters = new Dictionary<string, object>();
			this.postParameters = new Dictionary<string, object>();
			this.initialBackoffInMilliseconds = DefaultInitialBackoffInMilliseconds;
			this.backoffMultiplier = DefaultBackoffMultiplier;
			this.maximumRetries = DefaultMaximumRetries;
			this.automaticallyRetry = DefaultAutomaticallyRetry;
			this.responseHandler = this.OnResponse;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServerRequest"/> class.
		/// </summary>
		/// <param name="baseUrl">The base URL for this request.</param>
		protected ServerRequest(string baseUrl) : this()
		{
			this.baseUrl = baseUrl;
		}

		/// <summary>
		/// Sets the backoff related variables.
		/// </summary>
		/// <param name="initialBackoffInMilliseconds">Initial backoff in milliseconds.</param>
		/// <param name="backoffMultiplier">Backoff multiplier.</param>
		/// <param name="maximumRetries">Maximum retries.</param>
		/// <param name="automaticallyRetry">If set to <c>true</c> automatically retry.</param>
		public void SetBackoff(long initialBackoffInMilliseconds, int backoffMultiplier = 2, int maximumRetries = 10, bool automaticallyRetry = DefaultAutomaticallyRetry)
		{
			this.initialBackoffInMilliseconds = initialBackoffInMilliseconds;
			this.backoffMultiplier = backoffMultiplier;
			this.maximumRetries = maximumRetries;
			this.automaticallyRetry = automaticallyRetry;
		}

		/// <summary>
		/// Disposes this instance.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes of resources used by this server request
		/// </summary>
		/// <param name="disposing">True if this method is called as part of an explicit disposal, false if it is called as part of deferred GC.  Almost all cleanup should be done in explicit disposal, because deferred GC is not guaranteed to ever occur and runs the risk of trying to deallocate already destroyed fields.</param>
		protected virtual void Dispose(bool disposing)
		{
			if (this.isDisposed)
			{
				return;
			}
			this.isDisposed = true;
			if (disposing)
			{
				this.StopRequestMarker();
				this.responseHandler = null;
				this.queryParameters.Clear();
				this.postParameters.Clear();
			}
		}

		/// <summary>
		/// Sends this request.
		/// </summary>
		/// <param name="priority">Base priority value to differentiate this request from others. Default is ServerRequestPriority.Medium.</param>
		public virtual void Send(int priority = ServerRequestPriority.Medium)
		{
			this.priority = priority;
			this.sendCount = 1;
			this.currentTimeoutInMilliseconds = 0;
			this.AssembleParameters();
			this.StartRequestMarker();
			ServerRequestManager.Instance.SendRequest(this);
		}

		/// <summary>
		/// Adds the query parameter.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="val">Value. If null, requests that this query parameter be ignored.</param>
		protected void AddQueryParameter(string key, object val)
		{
			if (val == null)
			{
				this.queryParameters.Remove(key);
			}
			else
			{
				this.queryParameters[key] = val;
			}
		}

		/// <summary>
		/// Adds the post parameter.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="val">Value. If null, requests that this post parameter be ignored.</param>
		protected void AddPostParameter(string key, object val)
		{
			if (val == null)
			{
				this.postParameters.Remove(key);
			}
			else
			{
				this.postParameters[key] = val;
			}
		}

		/// <summary>
		/// Response callback.
		/// </summary>
		/// <param name="success">Specifies whether or not request was a success.</param>
		/// <param name="errorCode">Error code generated by the request.</param>
		/// <param name="rawData">Raw data returned by a successful response.</param>
		private void OnResponse(bool success, int errorCode, byte[] rawData)
		{
			if (this.isDisposed)
			{
				return;
			}
			this.StopRequestMarker();
			if (!success && errorCode == (int)WebResponseCode.RequestTimeout && this.automaticallyRetry && this.sendCount <= this.maximumRetries)
			{
				this.currentTimeoutInMilliseconds = (this.currentTimeoutInMilliseconds == 0) ? this.initialBackoffInMilliseconds : this.currentTimeoutInMilliseconds * this.backoffMultiplier;
				this.retryTime = Time.realtimeSinceStartup + this.currentTimeoutInMilliseconds / 1000f;
				this.sendCount++;
				this.StartRequestMarker();
				ServerRequestManager.Instance.SendRequest(this);
				return;
			}
			this.HandleRawResponse(success, errorCode, rawData ?? new byte[0]);
			if (!success && this.IsVital())
			{
				this.FailedVitalRequestHandler(this.GetType().Name);
			}
		}

		/// <summary>
		/// A channel for subclasses to give vital request failure information to the server request manager.
		/// </summary>
		/// <param name="name"><c>ServerRequest</c> name to include with the failure message.</param>
		protected void FailedVitalRequestHandler(string name)
		{
			ServerRequestManager.Instance.NotifyVitalRequestFailed(string.Format("{0} failed after {1} attempts: {2}", name, this.sendCount, this.Url), name);
		}

		/// <summary>
		/// Starts the request performance marker.
		/// </summary>
		protected void StartRequestMarker()
		{
			this.CreateRequestMarker();
		}

		/// <summary>
		/// Stops the request marker.
		/// </summary>
		protected void StopRequestMarker()
		{
			if (this.serverRequestPerformanceMarker != null)
			{
				this.serverRequestPerformanceMarker.End(this.manualMarkerName);
				this.serverRequestElapsedTime = (long)this.serverRequestPerformanceMarker.MarkerData.ellapsedMilliseconds;
				this.serverRequestPerformanceMarker = null;
			}
		}

		/// <summary>
		/// Sets up the server request performance marker.
		/// </summary>
		void CreateRequestMarker()
		{
			if (this.enableManualMarker)
			{
				this.serverRequestPerformanceMarker = ManualMarker.Create(this.manualMarkerName);
			}
		}

		/// <summary>
		/// Assembles any parameters that are specific for the request type.
		/// </summary>
		protected abstract void AssembleParameters();

		/// <summary>
		/// Handles response data for this request.
		/// </summary>
		/// <param name="success">Specifies whether or not request was a success.</param>
		/// <param name="errorCode">Error code generated by the request.</param>
		/// <param name="rawData">Raw data returned by a successful response.</param>
		protected abstract void HandleRawResponse(bool success, int errorCode, byte[] rawData);

		/// <summary>
		/// A flag indicating whether or not this request is considered vital for the various aspects of the application running after its failure.
		/// </summary>
		/// <returns><c>true</c> if this ServerRequest is vital, <c>false</c> otherwise.</returns>
		public abstract bool IsVital();
	}
}
