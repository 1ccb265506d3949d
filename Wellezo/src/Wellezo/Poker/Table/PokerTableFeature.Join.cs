using System.Collections.Generic;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Smartfox;

namespace Wellezo.Poker.Table
{
	/// <summary>
	/// Joining the set-up table from its screen: the user sits in at any free seat, and the table's views register
	/// for the server's answers on the active session.
	/// </summary>
	public partial class PokerTableFeature
	{
		private bool sitRequested;
		private SmartfoxSession commandSession;
		private readonly List<KeyValuePair<string, SmartfoxSession.ResponseHandler>> commands = new List<KeyValuePair<string, SmartfoxSession.ResponseHandler>>();

		/// <summary>
		/// Sits the user in at the set-up table, at any free seat with the buy-in it joined with (else the table's
		/// minimum), unless the user sits there or a sit is on its way.
		/// </summary>
		public void SendJoin()
		{
			if (tableStateMachine == null || tableStateMachine.table.hasUserSeated || sitRequested)
			{
				return;
			}
			SendSitMessage(AnyAvailableSeat, lastBuyInAmount > 0 ? lastBuyInAmount : tableStateMachine.table.config.minimumBuyIn);
		}

		/// <summary>
		/// Whether the table is joined by a join URL (a Zoom join): the tables here are joined through the session.
		/// </summary>
		public bool HasJoinUrl()
		{
			return false;
		}

		public void RegisterCommand(string command, SmartfoxSession.ResponseHandler handler)
		{
			SmartfoxSession session = SmartfoxConnectionManager.Instance.activeSession;
			if (session != commandSession)
			{
				commands.Clear();
				commandSession = session;
			}
			if (session != null)
			{
				session.AddResponseHandler(command, handler);
				commands.Add(new KeyValuePair<string, SmartfoxSession.ResponseHandler>(command, handler));
			}
		}

		public void UnregisterCommand(string command, SmartfoxSession.ResponseHandler handler)
		{
			if (commandSession != null && commands.Remove(new KeyValuePair<string, SmartfoxSession.ResponseHandler>(command, handler)))
			{
				commandSession.RemoveResponseHandler(command, handler);
			}
		}

		/// <summary>
		/// Whether the handler gets the command from the active session.
		/// </summary>
		public bool CommandRegistered(string command, SmartfoxSession.ResponseHandler handler)
		{
			return commandSession != null && commandSession == SmartfoxConnectionManager.Instance.activeSession
				&& commands.Contains(new KeyValuePair<string, SmartfoxSession.ResponseHandler>(command, handler));
		}

		/// <summary>
		/// The handler gets the command's next answer only.
		/// </summary>
		public void RegisterSuccessCommand(string command, SmartfoxSession.ResponseHandler handler)
		{
			SmartfoxSession.ResponseHandler once = null;
			once = (commandKey, packet) =>
			{
				UnregisterCommand(command, once);
				handler(commandKey, packet);
			};
			RegisterCommand(command, once);
		}
	}
}
