using Wellezo.Casino.Network;

namespace Wellezo.Poker.Features.Leagues
{
	/// <summary>
	/// Request that allows the client to pass a signal to the server of whether or not
	/// they are choosing to opt in or out of the sweepstakes.
	/// </summary>
	public class SweepstakesOptInOutRequest : AjaxRequest
	{
		private const string ActionKey     = "action";
        private const string SeasonIdKey   = "season";
		private const string EmailKey      = "email";
		private const string OptInAction   = "in";
		private const string OptOutAction  = "out";

		public SweepstakesOptInOutRequest(string action)
			: base("sweepstakesOptInOut")
		{
			this.AddParameter(ActionKey, action);
		}

		/// <summary>
		/// The sweepstakes of the season, entered by the email where one is given.
		/// </summary>
		public SweepstakesOptInOutRequest(string action, int seasonId, string email)
			: this(action)
		{
			this.AddParameter(SeasonIdKey, seasonId);
			if (!string.IsNullOrEmpty(email))
			{
				this.AddParameter(EmailKey, email);
			}
		}
	}
}
