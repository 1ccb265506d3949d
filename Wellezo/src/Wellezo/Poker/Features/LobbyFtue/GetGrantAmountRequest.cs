using System.Collections.Generic;
using Wellezo.Casino.Network;

namespace Wellezo.Poker.Features.LobbyFtue
{
	/// <summary>
	/// The lobby first-time popup's ask for its grant (the LobbyFtueGetGrantAmount action, made by the popup itself):
	/// by the player's flag or the plain grant. An answer without a grant fails the ask, so the popup goes.
	/// </summary>
	public class GetGrantAmountRequest : LobbyFtueGetGrantAmount
	{
		public enum GetGrantType
		{
			Default,
			Flag
		}

		public const string GrantTypeKey = "grantType";

		private readonly GetGrantType grantType;

		public long BonusAmount { get; private set; }
		public long TotalAmount { get; private set; }
		public string FormattedTotalAmount { get; private set; }

		public GetGrantAmountRequest() : this(GetGrantType.Default)
		{
		}

		public GetGrantAmountRequest(GetGrantType grantType)
		{
			this.grantType = grantType;
		}

		protected override AjaxRequest GetRequest()
		{
			return new AjaxActionRequest(Name, new Dictionary<string, object> { { GrantTypeKey, this.grantType.ToString().ToLowerInvariant() } });
		}

		protected override bool ValidateResponse(AjaxResponse response)
		{
			return base.ValidateResponse(response) && response.responseData.GetValueOrDefault<bool>("grantSuccessful");
		}

		/// <summary>
		/// The chips the grant gives, for the popup's labels.
		/// </summary>
		public void PopulateChipValues()
		{
			this.BonusAmount = this.grantAmount;
			this.TotalAmount = this.grantAmount;
			this.FormattedTotalAmount = this.TotalAmount.ToString("N0");
		}
	}
}
