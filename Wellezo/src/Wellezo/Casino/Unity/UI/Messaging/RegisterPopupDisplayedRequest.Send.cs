using System.Collections.Generic;
using Wellezo.Casino.Network;

namespace Wellezo.Casino.Unity.UI.Messaging
{
    public partial class RegisterPopupDisplayedRequest
    {
        public const string Action = "registerPopupDisplayed";

        private static readonly Dictionary<CallbackAction, string> ActionNames = new Dictionary<CallbackAction, string>
        {
            { CallbackAction.Displayed, DisplayedAction },
            { CallbackAction.Accepted, AcceptedAction },
            { CallbackAction.Canceled, CanceledAction },
        };

        /// <summary> Tells the server what the user did with the messaging popup of the id, shown for the trigger. </summary>
        public RegisterPopupDisplayedRequest(int popupId, int triggerId, CallbackAction callbackAction)
            : base(Action)
        {
            this.AddParameter("popupId", popupId);
            this.AddParameter("triggerId", triggerId);
            this.AddParameter("callbackAction", ActionNames[callbackAction]);
        }
    }
}
