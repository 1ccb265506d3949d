namespace Wellezo.Casino.FriendManagement
{
    using Wellezo.Casino.Auth;
    using Wellezo.Casino.Network;

    /// <summary>
    /// The friend list's Ajax commands.
    /// </summary>
    public static class FriendListCommands
    {
        /// <summary>
        /// Ends the poker buddyship with the friend of this snid and uid.
        /// </summary>
        public class RemoveBuddyRequest : AjaxRequest
        {
            public const string Action = "removeBuddy";

            public RemoveBuddyRequest(Snid buddySnid, Uid buddyUid) : base(Action)
            {
                this.AddParameter("snid", buddySnid == null ? null : buddySnid.value);
                this.AddParameter("uid", buddyUid.value);
            }
        }
    }
}
