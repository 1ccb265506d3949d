using Wellezo.Casino.Unity.UI;



namespace Wellezo.Poker.Slots.Common.UI.Screens
{
	[ScreenName("SlotMachineScreen")]
	public class SlotMachineScreen : CasinoScreen
	{
		public const string Name = "SlotMachineScreen";
		
		public override void Awake()
		{
		}
	}
}
