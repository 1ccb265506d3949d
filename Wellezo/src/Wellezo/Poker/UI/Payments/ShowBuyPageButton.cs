/*
 * A button behaviour for opening a buy page. It holds two destination names, BuyPage and
 * JumpBuyPage, two inspector-set popup prefab names, a NewBuyerPopup it can sit in, and a flag for
 * whether it is a router destination.
 */
namespace Wellezo.Poker.UI.Payments
{
    using UnityEngine;
    using Wellezo.Casino.Unity;

    public class ShowBuyPageButton : Behavior
    {
        public const string GetChipsDestination = "BuyPage";
        public const string GetChipsDestinationForJump = "JumpBuyPage";
        public NewBuyerPopup parentPopup;
        [SerializeField]
        private string buyPagePopupName;
        [SerializeField]
        private string buyPagePopupNameForJump;
        private bool isRouterDestination;

        public ShowBuyPageButton()
        {
        }

        public void Start()
        {
        }

        public void OnDestroy()
        {
        }

        /// <summary>
        /// Takes a destination name and a data object, the same shape as the navigation
        /// controller's NavigateTo call.
        /// </summary>
        private void ShowBuyPagePopup(string destination, object data)
        {
        }

        private void CreateBuyPopupFromPrefabName(string prefabName)
        {
        }

        public void OnPress(bool isDown)
        {
        }
    }
}
