using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;
using Wellezo.Casino;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.Unity.JumpPoker
{
	public class JumpPokerIdleCheck
	{
		private const int idleLimit = 2;

		private bool isJumpLoaded;
		private JumpPokerFeature jump;
		private bool hasActed;

		/// <summary>
		/// Counts the hands the player sits out at a jump table without acting; at idleLimit of them in a row the
		/// player is kicked to the lobby.
		/// </summary>
		public JumpPokerIdleCheck()
		{
			CasinoApp.Instance.features.Request<JumpPokerFeature>(JumpPokerFeature.Name, this.OnJumpLoaded);
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// The player's actions at this jump table are what keeps it from idling.
		/// </summary>
		public void Watch(TableStateMachine table)
		{
			this.hasActed = false;
			table.SubscribeToGameEvents(this.OnGameEvent);
		}

		/// <summary>
		/// At the end of each hand: a hand without an action counts as idle, an action starts the count again.
		/// </summary>
		public void IdleCheck()
		{
			if (!this.isJumpLoaded)
			{
				return;
			}
			this.jump.numTimesIdle = this.hasActed ? 0 : this.jump.numTimesIdle + 1;
			this.hasActed = false;
			PokerSession session = SmartfoxConnectionManager.Instance.activeSession as PokerSession;
			if (this.jump.numTimesIdle >= idleLimit && session != null)
			{
				this.jump.numTimesIdle = 0;
				session.JumpRoomIdleKick();
			}
		}

		private void OnJumpLoaded(Feature feature, string name, bool success)
		{
			this.jump = feature as JumpPokerFeature;
			this.isJumpLoaded = success && this.jump != null;
		}

		private void JoinedJump(State requestingState, string eventKey, object eventData)
		{
		}

		private void OnGameEvent(string name, CheckableDictionary dictionary)
		{
			this.hasActed = true;
		}

		private void OnNewActiveSession(SmartfoxSession oldSfxSession, SmartfoxSession newSfxSession)
		{
		}
	}
}
