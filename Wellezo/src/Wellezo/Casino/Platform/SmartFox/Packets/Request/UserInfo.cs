/*
 * User info request; each of its four counters is sent only when set, so a request with none set
 * carries just the command.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class UserInfo : XtRequestBase
	{
		public override string commandKey
		{
			get { return "userInfo"; }
		}

		public int? xp;
		public int? casinoGold;
		public int? rake;
		public int? celebrateWinnerPrice;

		public UserInfo()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			PutOptional(dataObject, "xp", this.xp);
			PutOptional(dataObject, "casinoGold", this.casinoGold);
			PutOptional(dataObject, "rake", this.rake);
			PutOptional(dataObject, "celebrateWinnerPrice", this.celebrateWinnerPrice);
		}
	}
}
