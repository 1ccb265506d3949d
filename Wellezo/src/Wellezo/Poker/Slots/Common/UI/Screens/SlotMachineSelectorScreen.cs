/*
 * Registers the selector screen under its screen name; Awake is overridden to do nothing.
 */
using Wellezo.Casino.Unity.UI;



namespace Wellezo.Poker.Slots.Common.UI.Screens
{
	[ScreenName("SlotMachineSelectorScreen")]
	public class SlotMachineSelectorScreen : CasinoScreen
	{
		public const string Name = "SlotMachineSelectorScreen";
		
		public override void Awake()
		{
		}
	}
}
