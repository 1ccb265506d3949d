/*
 * The poker back end's calls that screens make and wait on: each call is sent at once, and the
 * BackendCall it answers raises OnCallResponse with the back end's answer.
 */
using Wellezo.Casino.Network;
using Wellezo.Poker.Profile;

namespace Wellezo.Poker
{
    public class PokerBackendCalls
    {
        /// <summary>
        /// Saves the avatar chosen as the user's (the guest settings' avatar). The session token and the
        /// login name are the caller's proof of a login: the back end knows the user by its session.
        /// </summary>
        public BackendCall ExecuteSelectAvatarCall(int avatarIndex, string sessionToken, string loginUsername)
        {
            BackendCall call = new BackendCall();
            new GuestSettingRequest(null, avatarIndex).Send(null, response => call.Respond(new SelectAvatarResponse(response, true)), response => call.Respond(new SelectAvatarResponse(response, false)));
            return call;
        }
    }

    public class BackendCall
    {
        public delegate void CallResponseHandler(AjaxResponse response);

        public event CallResponseHandler OnCallResponse;

        internal void Respond(AjaxResponse response)
        {
            if (this.OnCallResponse != null)
            {
                this.OnCallResponse(response);
            }
        }
    }

    /// <summary>
    /// The answer to an avatar choice: a success when the back end kept it, with the avatar it keeps
    /// (the back end keeps no custom avatar here: 0).
    /// </summary>
    public class SelectAvatarResponse : AjaxResponse
    {
        public bool IsSuccess { get; private set; }

        public int AvatarId { get; private set; }

        public int CustomAvatarId { get; private set; }

        public SelectAvatarResponse(EPResponse response, bool isSuccess)
        {
            this.IsSuccess = isSuccess;
            this.AvatarId = response.payload == null ? 0 : response.payload.GetValueOrDefault<int>(GuestSettingRequest.AvatarKey, 0);
        }
    }
}
