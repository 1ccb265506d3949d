using Wellezo.Casino.Network;

namespace Wellezo.Poker.Requests
{
	/// <summary>
	/// Table invite request object
	/// </summary>
	public class TableInviteRequest:EPRequest
	{		
		/// <summary>
		/// "invite"
		/// </summary> 
		private const string InviteKey="invite";			
    }
}
