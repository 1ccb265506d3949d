using Wellezo.Casino.Network;

namespace Wellezo.Casino.Unity.UI.Messaging
{
    /// <summary> Sends up request to let the server know that we will show a UI overlay to the user and to receive
    ///           back the message stack that will result from this overlay. </summary>
    public partial class RegisterPopupDisplayedRequest : AjaxRequest
    {
        public enum CallbackAction
        {
            Displayed = 0,
            Accepted,
            Canceled,
        }

        private const string DisplayedAction = "displayed";
        private const string AcceptedAction = "accepted";
        private const string CanceledAction = "canceled";
    }
}
