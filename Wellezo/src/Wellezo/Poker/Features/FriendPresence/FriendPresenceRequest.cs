/*
 * Ajax request with the action "FriendPresence_FriendPresence" and no parameters of its own.
 */
using Wellezo.Casino.Network;

namespace Wellezo.Poker.Features.FriendPresence
{
    public class FriendPresenceRequest : AjaxRequest
    {
        private const string BaseAjaxRequest = "FriendPresence_FriendPresence";

        public FriendPresenceRequest() : base(BaseAjaxRequest)
        {
        }
    }
}
