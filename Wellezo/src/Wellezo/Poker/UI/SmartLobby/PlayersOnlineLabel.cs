/*
 * A lobby component with an inspector label for the players-online count and a static key field
 * that starts null.
 */
using Wellezo.Casino.Unity;
using Wellezo.Poker.Features.FriendPresence;
using Wellezo.Poker.Unity;

namespace Wellezo.Poker.UI.SmartLobby
{
	public class PlayersOnlineLabel: Behavior
	{
		private static string PlayersCountKey = null;
		
		#region inspector fields
		public UILabel playersCountLabel;
		#endregion

		private void Start() 
        {
        }
	}
}
