namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// Names of the state-stack actions and states that a StateStackEvent carries.
	/// </summary>
	public static class StateEvents
	{
		public const string PUSH_STATE = "PUSH_STATE";
		public const string IGNORE_APPLICATION_STATE = "IGNORE_APPLICATION_STATE";
		public const string LOADING = "LOADING";
	}

	/// <summary>
	/// Event dispatched through the EventDispatcher to act on the state stack: an action and the state it names.
	/// </summary>
	public class StateStackEvent
	{
		public readonly string Action;
		public readonly string State;

		public StateStackEvent(string action, string state)
		{
			Action = action;
			State = state;
		}
	}
}
