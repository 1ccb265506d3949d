namespace Wellezo.Casino.StateMachine
{
	/// <summary>
	/// Binds a listener to every event a state machine sends (its global event handler); a session without a
	/// machine binds nothing.
	/// </summary>
	public class StateMachineBinder
	{
		private readonly StateMachine machine;

		public StateMachineBinder(StateMachine machine)
		{
			this.machine = machine;
		}

		public void RegisterFor(State.EventHandler handler)
		{
			if (this.machine != null)
			{
				this.machine.globalEventHandler += handler;
			}
		}

		public void UnregisterFor(State.EventHandler handler)
		{
			if (this.machine != null)
			{
				this.machine.globalEventHandler -= handler;
			}
		}
	}

	public static class StateMachineBinderExtensions
	{
		public static StateMachineBinder GetMachineBinder(this StateMachine machine)
		{
			return new StateMachineBinder(machine);
		}
	}
}
