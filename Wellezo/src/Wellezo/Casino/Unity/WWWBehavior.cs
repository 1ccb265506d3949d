/*
 * A singleton that survives scene loads, sends ServerRequestManager's requests over HTTP and runs
 * the manager's update each frame. SendRequest issues a TimedHTTPRequest with the request's
 * method, URL and post body. RequestFinished turns the outcome into a success flag, a status code
 * and a body for the callback. An exception is logged, passed to requestExceptionHandler and
 * reported as a failure.
 */
using UnityEngine;
using System;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity
{
	public class WWWBehavior : BehaviorSingleton<WWWBehavior>, IRequestDispatcher
	{
		private const string Channel = "WWW";

		private byte[] emptyByteArray = new byte[0];
		/// <summary>
		/// The read timeout given to each request; UpdateTimeoutLevers keeps it between MinTimeout
		/// and MaxTimeout.
		/// </summary>
		private int Timeout = 30;
		private int MinTimeout = 10;
		private int MaxTimeout = 60;

		#region Request exceptions
		public delegate void WWWBehaviorExceptionHandler(Exception e);
		public static event WWWBehaviorExceptionHandler requestExceptionHandler;
		#endregion

		#region IRequestDispatcher methods
		void IRequestDispatcher.SendRequest(ServerRequest serverRequest, ServerRequestResponseHandler callback)
		{
			// A missing body is sent as an empty array.
			TimedHTTPRequest request = new TimedHTTPRequest(serverRequest.Method, serverRequest.Url, serverRequest.PostData ?? emptyByteArray);
			request.SetReadTimeout(Timeout);

			request.Send(delegate(HTTP.Response response)
			{
				RequestFinished(request, callback);
			});
		}
		#endregion

		#region Unity lifecycle
		protected override void Awake()
		{
			base.Awake();
			// Survives scene loads, so the dispatcher registered below stays in place.
			DontDestroyOnLoad(gameObject);
			ServerRequestManager.Instance.SetRequestDispatcher(this);
		}

		private void Update()
		{
			ServerRequestManager.Instance.Update();
		}
		#endregion

		#region Public methods
		public void UpdateTimeoutLevers()
		{
			// For example, 5 becomes 10 and 90 becomes 60.
			Timeout = Mathf.Clamp(Timeout, MinTimeout, MaxTimeout);
		}
		#endregion

		#region Private methods
		private void RequestFinished(HTTP.Request request, ServerRequestResponseHandler callback)
		{
			if (request.exception != null)
			{
				Log.Warning(LogUtil.ChannelMessage(Channel, request.exception.Message));

				if (requestExceptionHandler != null)
				{
					requestExceptionHandler(request.exception);
				}

				// A timeout reports the RequestTimeout status and any other exception reports 0,
				// in both cases with an empty body.
				callback(false, (request.exception is TimeoutException) ? (int)WebResponseCode.RequestTimeout : 0, emptyByteArray);
				return;
			}

			// Success means a status equal to WebResponseCode.Success; any other status is passed
			// on together with its body.
			callback(request.response.status == (int)WebResponseCode.Success, request.response.status, request.response.bytes);
		}
		#endregion
	}
}
