using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Poker.Slots.Common.Smartfox;



namespace Wellezo.Poker.Slots.Common.UI.Screens
{
	[ScreenName("SlotMachineScreen")]
	public class SlotMachineScreen : CasinoScreen
	{
		public const string Name = "SlotMachineScreen";
		
		/// <summary>
		/// The machine of the card chosen comes up: the model of the screen's slots UI loads that
		/// machine, then joins its game in the room joined, once (a second answer for the machine,
		/// as when a table's screen came between, joins no second game).
		/// </summary>
		public override void Awake()
		{
			base.Awake();
			SlotsUIFSMManager manager = GetComponentInChildren<SlotsUIFSMManager>();
			if (manager != null)
			{
				SlotMachineModel model = manager.slotsUIStateMachine.slotMachineModel;
				SlotMachineModel.PropertyChangedEventHandler<SlotMachineInfo> join = null;
				join = delegate { model.MachineTypeChanged -= join; model.JoinGame(); };
				model.MachineTypeChanged += join;
				model.SetMachineType(SlotsSession.Instance.machineTheme);
			}
		}
	}
}
