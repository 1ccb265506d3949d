using Wellezo.Casino.Unity.UI.Popups;

namespace Wellezo.Casino.Unity
{
    /// <summary>
    /// The application's shared controllers that the views reach by name.
    /// </summary>
    public static class ApplicationMonoBehaviour
    {
        private static readonly PopupController popups = new PopupController();
        private static readonly ModalStackController modalStack = new ModalStackController();

        /// <summary>
        /// Shows the popups and banners that the views ask for by prefab name.
        /// </summary>
        public static PopupController popupController
        {
            get { return popups; }
        }

        /// <summary>
        /// Who holds back the requests for modal input.
        /// </summary>
        public static ModalStackController modalStackController
        {
            get { return modalStack; }
        }

        public static Wellezo.Casino.Unity.UI.ScreenManager screenManager
        {
            get { return Wellezo.Casino.Unity.UI.ScreenManager.Instance; }
        }
    }
}
