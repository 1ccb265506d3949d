/*
 * Settings the player's screens share and keep on the device from one start to the next, kept in
 * the local storage under the user.
 */
using Wellezo.Casino.Config;

namespace Wellezo.Casino.Platform.ObserverClient
{
    public class SharedSettings
    {
        private const string LastBuyInAmountKey = "LastBuyInAmount";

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
    }
}
