using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Platform.Network;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Table;
using Wellezo.Poker.Unity.Table;

namespace Wellezo.Poker.Smartfox.States
{
	public class AtTableState : State, IStateEventHandler
	{
		public new const string Name = "SFXAtTable";

		public const int JumpSitCheckDelayMilliseconds = 3000;

		/// <summary>
		/// The joined table room's values, and the buy-in to sit down with (none: the user only watches).
		/// </summary>
		public JoinOk joinOk;
		public long? buyInAmount;

		public AtTableState(IGameAbstractionLayer game) : base(game)
		{
			this.AddEventHandler(PokerStateMachine.ReturnToLobby, this);
			this.AddEventHandler(PokerStateMachine.FindJump, this);
			this.AddEventHandler(PokerStateMachine.JumpIdleKick, this);
		}

		/// <summary>
		/// Sets the table up from the joined room's values, the user's zid and the buy-in.
		/// </summary>
		override public void OnEnter()
		{
			if (this.joinOk == null || CasinoApp.Instance == null)
			{
				return;
			}
			Dictionary<string, object> tableData = TableData(this.joinOk, this.buyInAmount);
			CasinoApp.Instance.features.GetFeatureSafe<PokerTableFeature>((feature, name, successful) => ((PokerTableFeature)feature).SetUpTable(new CheckableDictionary(tableData)));
		}

		/// <summary>
		/// The table's data from the joined room's values, the user's zid and the buy-in (none: the user only watches).
		/// </summary>
		public static Dictionary<string, object> TableData(JoinOk joinOk, long? buyInAmount)
		{
			Dictionary<string, object> tableData = new Dictionary<string, object>
			{
				{ "maxPlayers", joinOk.maxPlayers }, { "smallBlind", (long)joinOk.smallBlind }, { "bigBlind", (long)joinOk.bigBlind },
				{ "maxBuyin", joinOk.maxBuyIn }, { "turnTimeout", joinOk.turnTimeout }, { PokerStateMachine.RoomIdKey, joinOk.roomId }
			};
			if (CasinoApp.Instance.user != null && CasinoApp.Instance.user.userData != null)
			{
				tableData[Wellezo.Casino.Auth.UserData.ZidKey] = CasinoApp.Instance.user.userData.zid;
			}
			if (buyInAmount != null && buyInAmount.Value > 0)
			{
				tableData[TableConfiguration.BuyInAmountKey] = buyInAmount.Value;
			}
			return tableData;
		}
		
		override public void OnExit()
		{
		}

		/// <summary>
		/// A jump to another table finds it from here; returning to the lobby (or an idle kick from a jump table)
		/// rejoins the lobby room.
		/// </summary>
		public void Execute(State requestingState, string eventKey, object eventData)
		{
			if (eventKey == PokerStateMachine.FindJump)
			{
				this.parentStateMachine.RequestState(new FindingTableState(this, eventKey, eventData));
				return;
			}
			PokerSession session = ((PokerStateMachine)this.parentStateMachine).session;
			this.parentStateMachine.RequestState(new LobbyState());
			session.JoinLobby();
		}

		public void OnJoinOk(string commandKey, ISmartFoxPacket packet)
		{

		}
	}
}
