using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Wellezo.Casino.Network
{
	/// <summary>
	/// Used for managing and dispatching server requests.
	/// </summary>
	public class ServerRequestManager : Singleton<ServerRequestManager>
	{
		/// <summary>
		/// Default limit for number of in-flight requests.
		/// </summary>
		private const int DefaultInFlightLimit = 20;

		/// <summary>
		/// The pending requests list.
		/// </summary>
		private List<ServerRequest> pendingRequests;

		/// <summary>
		/// The in-flight requests list.
		/// </summary>
		private List<ServerRequest> inFlightRequests;

		/// <summary>
		/// The in-flight limit.
		/// </summary>
		private int inFlightLimit = DefaultInFlightLimit;

		/// <summary>
		/// The request dispatcher (WWW, TCP, etc.)
		/// </summary>
		private IRequestDispatcher dispatcher;

		/// <summary>
		/// The server request priority comparer.
		/// </summary>
		private ServerRequestPriorityComparer requestComparer;

		/// <summary>
		/// Delegate handler custom events dispatched by a <c>VitalRequestFailed</c> class.
		/// </summary>
		/// <param name="failureMessage">A message describing the failed request.</param>
		/// <param name="name">A name for the type of <c>ServerRequest</c> that failed.</param>
		public delegate void VitalRequestFailedEventHandler(string failureMessage, string name);

		/// <summary>
		/// An event that is dispatched by a <c>VitalRequestFailed</c> class for listening or unlistening to the failure event.
		/// </summary>
		public event VitalRequestFailedEventHandler VitalRequestFailure;

		/// <summary>
		/// Initializes a new instance of the <see cref="ServerRequestManager"/> class.
		/// </summary>
		public ServerRequestManager()
		{
			this.pendingRequests = new List<ServerRequest>();
			this.inFlightRequests = new List<ServerRequest>();
			this.requestComparer = new ServerRequestPriorityComparer();
		}

		/// <summary>
		/// Sets the request dispatcher.
		/// </summary>
		/// <param name="requestDispatcher">Request dispatcher.</param>
		public void SetRequestDispatcher(IRequestDispatcher requestDispatcher)
		{
			this.dispatcher = requestDispatcher;
		}

		/// <summary>
		/// Shuts down the manager and any associated requests so they do not attempt to operate after application is shutting down
		/// (thus writing logs and touching other objects that are no longer alive).
		/// </summary>
		public void ShutDownRequests()
		{
			List<ServerRequest> requests = new List<ServerRequest>(this.pendingRequests);
			requests.AddRange(this.inFlightRequests);
			this.pendingRequests.Clear();
			this.inFlightRequests.Clear();
			foreach (ServerRequest request in requests)
			{
				request.Dispose();
			}
		}

		/// <summary>
		/// Notifies all objects listening to the failure event that a failure occured.
		/// </summary>
		/// <param name="failureMessage">A message describing the failure.</param>
		/// <param name="name">A name for the type of <c>ServerRequest</c> that failed.</param>
		public void NotifyVitalRequestFailed(string failureMessage, string name)
		{
			if (this.VitalRequestFailure != null)
			{
				this.VitalRequestFailure(failureMessage, name);
			}
		}

		/// <summary>
		/// Sends the request.
		/// </summary>
		/// <param name="request">Request.</param>
		public void SendRequest(ServerRequest request)
		{
			this.pendingRequests.Add(request);
		}

		/// <summary>
		/// Used to update the state of processing pending requests
		/// </summary>
		public void Update()
		{
			if (this.dispatcher == null)
			{
				return;
			}
			// A stable sort, so that requests of one priority go out in the order they were sent.
			List<ServerRequest> ready = new List<ServerRequest>(this.pendingRequests);
			ready.RemoveAll(request => request.retryTime > Time.realtimeSinceStartup);
			ready = ready.OrderBy(request => request, this.requestComparer).ToList();
			foreach (ServerRequest request in ready)
			{
				if (this.inFlightRequests.Count >= this.inFlightLimit)
				{
					break;
				}
				this.pendingRequests.Remove(request);
				if (request.responseHandler != null)
				{
					this.DoSend(request);
				}
			}
		}

		/// <summary>
		/// Actually sends the request via request dispatcher.
		/// </summary>
		/// <param name="request">Request.</param>
		private void DoSend(ServerRequest request)
		{
			this.inFlightRequests.Add(request);
			this.dispatcher.SendRequest(request, delegate(bool successful, int errorCode, byte[] rawData)
			{
				this.inFlightRequests.Remove(request);
				if (request.responseHandler != null)
				{
					request.responseHandler(successful, errorCode, rawData);
				}
			});
		}

		/// <summary>
		/// Server request priority comparer.
		/// </summary>
		public class ServerRequestPriorityComparer : IComparer<ServerRequest>
		{
			/// <summary>
			/// Orders the higher priority first.
			/// </summary>
			public int Compare(ServerRequest x, ServerRequest y)
			{
				return y.priority.CompareTo(x.priority);
			}
		}
	}
}
