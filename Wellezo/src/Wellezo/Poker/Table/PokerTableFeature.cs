using System.Runtime.CompilerServices;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Table.State;

namespace Wellezo.Poker.Table
{
	[CasinoFeature("PokerTableFeature")]
	public partial class PokerTableFeature : InstantFeature
	{
		public const string Name = "PokerTableFeature";

		public const string CallOrCheckEvent = "callOrCheck";
		public const string RaiseEvent = "raise";
		public const string FoldEvent = "fold";

		/// <summary>
		/// The table data entry with the seat to sit down in on joining; any free seat when absent.
		/// </summary>
		public const string SeatNumberKey = "seatNumber";
		private const int AnyAvailableSeat = -1;

		public delegate void TableDisposedHandler();
		public event TableDisposedHandler OnTableDisposed;

		/// <summary>
		/// The game events of the table the user is at (none while at no table).
		/// </summary>
		public event EventHandler GameEvent
		{
			add { if (tableStateMachine != null) tableStateMachine.SubscribeToGameEvents(value); }
			remove { if (tableStateMachine != null) tableStateMachine.UnsubscribeFromGameEvents(value); }
		}

		private bool createdByReconnect = false;

		public bool isCreatedByReconnect {
			get {
				return createdByReconnect;
			}
			set {
				createdByReconnect = value;
			}
		}
		
		public TableStateMachine tableStateMachine { get; private set; }

		/// <summary>
		/// The table the user is at, or null.
		/// </summary>
		public PokerTableModel ActiveTable
		{
			get { return tableStateMachine == null ? null : tableStateMachine.table; }
		}

		public long lastBuyInAmount { get; private set; }

		/// <summary>
		/// The table the user is at, or null.
		/// </summary>
		public static PokerTableModel CurrentTable
		{
			get
			{
				PokerTableFeature feature = Wellezo.Casino.CasinoApp.Instance.features.GetFeature<PokerTableFeature>();
				return feature == null || feature.tableStateMachine == null ? null : feature.tableStateMachine.table;
			}
		}

		/// <summary>
		/// The big blind and the game type of the table the user is at (0 and Lobby at none), as the views track them.
		/// </summary>
		public static long BigBlind
		{
			get { return CurrentTable == null ? 0 : CurrentTable.config.bigBlind; }
		}

		public static TableConfiguration.GameType GameType
		{
			get { return CurrentTable == null ? TableConfiguration.GameType.Lobby : CurrentTable.config.gameType; }
		}

		/// <summary>
		/// The build of the Flash (SWF) table, where one shows the table.
		/// </summary>
		public string SWFBuildVersion { get; set; }

		/// <summary>
		/// Builds the table's state machine and model from the table data and starts it; the user takes a seat
		/// when the table says to buy in on joining.
		/// </summary>
		public void SetUpTable(CheckableDictionary tableData)
		{
			TearDownTable();
			sitRequested = false;
			tableStateMachine = new TableStateMachine(tableData);
			tableStateMachine.RequestState(new TableSetupState(tableStateMachine));
			if (tableStateMachine.table.config.shouldBuyInOnJoin)
			{
				SendSitMessage(System.Convert.ToInt32(tableData.GetValue<object>(SeatNumberKey, AnyAvailableSeat)), System.Convert.ToInt64(tableData.GetValue<object>(TableConfiguration.BuyInAmountKey, 0L)));
			}
		}

		/// <summary>
		/// The table feature as it runs now; none when no table was set up.
		/// </summary>
		public static PokerTableFeature GetFeature()
		{
			return Casino.CasinoApp.Instance.features.GetFeature<PokerTableFeature>();
		}

		protected override void Init()
		{
			Service.Set(this);
			base.Init();
		}

		/// <summary>
		/// Lets the next table lock the undo action: no table here takes an action back, so none holds the lock.
		/// </summary>
		public void UnlockUndo()
		{
		}

		public void TearDownTable()
		{
			if (tableStateMachine == null)
			{
				return;
			}
			tableStateMachine.RequestState(null);
			tableStateMachine.Dispose();
			tableStateMachine.table.Dispose();
			tableStateMachine = null;
			if (OnTableDisposed != null)
			{
				OnTableDisposed();
			}
		}

		protected override void Dispose(bool disposing)
		{
			TearDownTable();
		}

		public void CallOrCheck()
		{
			Send(new Call());
			BroadcastBetAction(CallOrCheckEvent);
		}

		/// <summary>
		/// A fold at a jump table, where the user is moved on to the next hand at once.
		/// </summary>
		public void JumpFold()
		{
			Fold();
		}

		public void Fold()
		{
			Send(new Fold());
			BroadcastBetAction(FoldEvent);
		}

		public void Raise(long amount)
		{
			Send(new Raise(amount));
			BroadcastBetAction(RaiseEvent);
		}

		public void StandUp()
		{
			Send(new StandUp());
		}

		private void BroadcastBetAction(string betActionTaken)
		{
			if (tableStateMachine != null)
			{
				tableStateMachine.FireEvent(betActionTaken, new CheckableDictionary());
			}
		}

		/// <summary>
		/// Gets up from the seat, if the user has one, and tears the table down.
		/// </summary>
		public void LeaveTable()
		{
			if (tableStateMachine != null && tableStateMachine.table.hasUserSeated)
			{
				StandUp();
			}
			TearDownTable();
		}

		public void TipTheDealer()
		{
			if (tableStateMachine == null)
			{
				return;
			}
			PokerTableModel table = tableStateMachine.table;
			Send(new Wellezo.Casino.Platform.SmartFox.Packets.Request.TipTheDealer { amount = (long)(PokerTableModel.TipDealerRatio * table.config.bigBlind), seatNumber = table.userSeat });
		}
		
		private void SendSitMessage(int seatNumber, long amount)
		{
			SendSitMessage(seatNumber, amount, null);
		}

		private void SendSitMessage(int seatNumber, long amount, string ztrackFamily)
		{
			lastBuyInAmount = amount;
			sitRequested = true;
			Send(new Sit { seatNumber = seatNumber, buyInAmount = amount });
		}

		private static void Send(ISmartFoxRequestPacket request)
		{
			SmartfoxConnectionManager.Instance.SendMessage(request);
		}
	}
}
