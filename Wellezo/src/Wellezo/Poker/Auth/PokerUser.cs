using Wellezo.Casino;

namespace Wellezo.Poker.Auth
{
    /// <summary>The logged-in poker user: its user data and the player it is at the tables.</summary>
    public static class PokerUser
    {
        public static PokerUserData userData
        {
            get { return CasinoApp.Instance.user == null ? null : CasinoApp.Instance.user.userData as PokerUserData; }
        }

        public static Wellezo.Poker.Player.Player mainPlayer
        {
            get { return new Wellezo.Poker.Player.Player(userData); }
        }
    }
}
