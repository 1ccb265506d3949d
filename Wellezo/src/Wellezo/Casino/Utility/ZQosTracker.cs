using System.Collections.Generic;
using Wellezo.Casino.StateMachine;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Utility
{
	/// <summary>
	/// An explicit failure the player was told of (e.g. no table found), kept by the QoS tracker.
	/// </summary>
	public class ExplicitFailureModel
	{
		public const int FAILURE_TYPE_NO_TABLES = 1;
		public const int FAILURE_TYPE_NOT_AVAILABLE = 2;
		public const int FAILURE_TYPE_FULL = 3;

		public ExplicitFailureModel(int failureType, string reason)
		{
			this.failureType = failureType;
			this.reason = reason;
		}

		public int failureType { get; private set; }
		public string reason { get; private set; }
	}

	/// <summary>
	/// Quality-of-service tracker: it listens to the events of the active session's state machine
	/// (HandleTimeoutEvent is bound to them), hands each to the subscribers of its key, and keeps the
	/// explicit failures reported to it.
	/// </summary>
	public class ZQosTracker : Singleton<ZQosTracker>
	{
		public const string Channel = "ZQos";

		private readonly Dictionary<string, State.EventHandler> subscribers = new Dictionary<string, State.EventHandler>();

		public ExplicitFailureModel lastExplicitFailure { get; private set; }

		public void SubscribeToStateMachineEvent(string eventKey, State.EventHandler handler)
		{
			State.EventHandler current;
			subscribers.TryGetValue(eventKey, out current);
			subscribers[eventKey] = current + handler;
		}

		public void UnsubscribeToStateMachineEvent(string eventKey, State.EventHandler handler)
		{
			State.EventHandler current;
			if (subscribers.TryGetValue(eventKey, out current))
			{
				subscribers[eventKey] = current - handler;
			}
		}

		public void HandleTimeoutEvent(State requestingState, string eventKey, object eventData)
		{
			State.EventHandler handler;
			if (subscribers.TryGetValue(eventKey, out handler) && handler != null)
			{
				handler(requestingState, eventKey, eventData);
			}
		}

		public void SetExplicitFailure(ExplicitFailureModel failure)
		{
			this.lastExplicitFailure = failure;
			Log.Debug(Channel, "explicit failure {0}: {1}", failure.failureType, failure.reason);
		}
	}
}
