/*
 * Test actions that open each kind of popup and keep the last one opened, so destroying this
 * object destroys that popup too.
 */
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity;
using UnityEngine;
using NoButtonPopup = Wellezo.Casino.Unity.UI.Popups.InfinitePopup;

namespace Wellezo.Poker.UI.Screens
{
    public class TestPopups : Behavior
    {
        private GameObject popupToCleanUp;

        private void OnDestroy()
        {
            CleanUpPopup();
        }

        public void ShowNoButtonPopup()
        {
            // Each show replaces the kept reference, so an earlier popup is no longer tracked.
            popupToCleanUp = NoButtonPopup.ShowPopup("NoButtonPopup");
        }

        public void ShowOneButtonPopup()
        {
            popupToCleanUp = OneButtonPopup.ShowPopup("OneButtonPopup");
        }

        public void ShowOneButtonImagePopup()
        {
            // Only destroys the kept popup. The reference stays, but a destroyed Unity object
            // compares equal to null, so OnDestroy skips it.
            CleanUpUnimplementedPopup(popupToCleanUp);
        }

        public void ShowTwoButtonPopup()
        {
            popupToCleanUp = TwoButtonPopup.ShowPopup("TwoButtonPopup");
        }

        public void ShowBannerPopup()
        {
            popupToCleanUp = ErrorBanner.ShowPopup();
        }

        private void CleanUpUnimplementedPopup(GameObject popup)
        {
            if (popup != null)
            {
                GameObject.Destroy(popup);
            }
        }

        private void CleanUpPopup()
        {
            if (popupToCleanUp != null)
            {
                GameObject.Destroy(popupToCleanUp);
            }
        }
    }
}
