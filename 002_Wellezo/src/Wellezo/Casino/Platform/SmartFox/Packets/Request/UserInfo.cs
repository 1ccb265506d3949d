namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class UserInfo : XtRequestBase
	{
		public int? xp;
		public int? casinoGold;
		public int? rake;
		public int? celebrateWinnerPrice;

		public UserInfo()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
