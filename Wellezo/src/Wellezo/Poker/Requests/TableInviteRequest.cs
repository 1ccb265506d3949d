using Wellezo.Casino.Network;

namespace Wellezo.Poker.Requests
{
	/// <summary>
	/// Table invite request object: invites the users in "invite" (zids joined by commas) to the user's table.
	/// </summary>
	public class TableInviteRequest:EPRequest
	{		
		/// <summary>
		/// "invite"
		/// </summary> 
		private const string InviteKey="invite";			

		public const string CommandName = "tableInvite";

		public TableInviteRequest(string invite) : base(CommandName)
		{
			this.AddParameter(InviteKey, invite);
		}
    }
}
