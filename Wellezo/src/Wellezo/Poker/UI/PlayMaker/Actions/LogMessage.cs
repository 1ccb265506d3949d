/*
 * PlayMaker Debug action whose fields pick a message, a severity and whether the logging repeats
 * each frame while its state is active.
 */
using HutongGames.PlayMaker;

namespace Wellezo.Poker.UI.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Debug)]
	[Tooltip("Logs a message using the Casino logging system.")]
	public class LogMessage : FsmStateAction
	{
		/// <summary>
		/// Severity level for the log call; Default is the inspector value.
		/// </summary>
		public enum LoggingType
		{
			Default, Warning, Error
		}

		public LoggingType loggingType = LoggingType.Default;

		[Tooltip("Message to be logged.")]
		public FsmString message;

		[Tooltip("Repeat every frame while the state is active.")]
		public bool everyFrame;

		public override void Reset()
		{
		}

		public override void OnEnter()
		{
		}

		public override void OnUpdate()
		{
		}

		private void DoLogging()
		{
		}
	}
}
