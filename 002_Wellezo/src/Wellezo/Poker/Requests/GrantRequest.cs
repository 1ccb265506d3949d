using Wellezo.Casino.Network;

namespace Wellezo.Poker.Requests
{
	/// <summary>
	/// Asks the back end for a chip grant of the named kind (the action); the answer says whether it was granted
	/// ("grantSuccessful") and how much ("grantAmount").
	/// </summary>
	public class GrantRequest : AjaxRequest
	{
		public GrantRequest(string action) : base(action)
		{
		}
	}
}
