using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Unity.JumpPoker
{
	public class JumpPokerIdleCheck
	{
		private const int idleLimit = 2;

		private bool isJumpLoaded;

		public void Dispose()
		{
		}

		public void IdleCheck()
		{
		}

		private void OnJumpLoaded(Feature feature, string name, bool success)
		{
		}

		private void JoinedJump(State requestingState, string eventKey, object eventData)
		{
		}

		private void OnGameEvent(string name, CheckableDictionary dictionary)
		{
		}

		private void OnNewActiveSession(SmartfoxSession oldSfxSession, SmartfoxSession newSfxSession)
		{
		}
	}
}
