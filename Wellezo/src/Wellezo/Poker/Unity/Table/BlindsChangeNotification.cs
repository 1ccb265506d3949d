/*
 * Holds a localization key and a popup name, both set in the inspector, for announcing a blinds
 * change, and takes the new small and big blind amounts as integers.
 */
using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Unity.Table
{
    public class BlindsChangeNotification : Behavior
    {
        [SerializeField]
        private string blindsChangeLocalizationKey;
        [SerializeField]
        private string blindsChangePopupName;

        public BlindsChangeNotification()
        {
        }

        #region Public Methods
        public void ShowBlindsChangeBanner(int smallBlind, int bigBlind)
        {
        }
        #endregion
    }
}
