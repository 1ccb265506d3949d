/*
 * Static holder for jump tracking: the game phase and server id when a jump starts, a timer, and
 * the jump's source, which starts as JumpNowPressed. Every method body is empty, so the entry
 * points for each source, the event handler and the success tracking leave these fields as they
 * are.
 */
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Tracking;
using Wellezo.Poker.Smartfox;

namespace Wellezo.Poker.StatTracking
{
	public static class JumpFlow 
	{
		private const string SameServer = "same_server";
		private const string DifferentServer = "different_server";

		private static string gamePhaseAtStart;
		private static int serverIdAtStart;
		private static StatTimeTracker jumpTimeTracker;
		private static JumpSource currentSource = JumpSource.JumpNowPressed;
		
		public static void JumpStartedFromJumpNowButton() 
		{
		}

		public static void JumpStartedFromFailureBanner()
		{
		}

		public static void JumpStartedFromEndOfHand()
		{
		}

		private static void JumpStarted()
		{
		}
		
		private static void PokerEventHandler(State requestingState, string eventKey, object eventData) 
		{
		}
		
		private static void TrackJumpSuccess(PokerSession currentSession, string kingdom, bool trackIfChangedServers, bool trackJumpDuration, bool trackGamePhase) 
		{
		}
		
		
		private enum JumpSource 
		{
			JumpNowPressed,
			JumpSitFailureBanner,
			EndOfHand,
			None
		}
	}
}
