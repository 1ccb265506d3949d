/*
 * Settings the player's screens share and keep on the device from one start to the next, kept in
 * the local storage under the user.
 */
using Wellezo.Casino.Auth;
using Wellezo.Casino.Config;
using Wellezo.Poker.Navigation;

namespace Wellezo.Casino.Platform.ObserverClient
{
    public class SharedSettings
    {
        private const string LastBuyInAmountKey = "LastBuyInAmount";

        private const string OfferWallDestination = "OfferWall";

        private static readonly SharedSettings instance = new SharedSettings();

        public static SharedSettings Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The buy-in amount last picked, as text; empty when none was picked yet.
        /// </summary>
        public string LastBuyInAmount
        {
            get { return LocalStorage.instance.GetStringForUser(LastBuyInAmountKey, string.Empty); }
            set { LocalStorage.instance.SetStringForUser(LastBuyInAmountKey, value); }
        }

        /// <summary>
        /// The logged-in user's session token (its access token); null before a login.
        /// </summary>
        public string SessionToken
        {
            get
            {
                User user = CasinoApp.Instance == null ? null : CasinoApp.Instance.user;
                return user == null || user.accessToken == null ? null : user.accessToken.token;
            }
        }

        /// <summary>
        /// Goes to the offer wall of the given kind.
        /// </summary>
        public void ShowOfferwall(OfferType offerType)
        {
            Service.Get<INavigationController>().NavigateTo(OfferWallDestination, offerType);
        }
    }

    /// <summary>
    /// The kinds of offer wall.
    /// </summary>
    public enum OfferType
    {
        Default
    }
}
