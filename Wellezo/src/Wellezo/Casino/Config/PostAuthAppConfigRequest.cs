using Wellezo.Casino.Network;

namespace Wellezo.Casino.Config
{
    /// <summary>
    /// This request loads the app config for an authenticated user.
    /// </summary>
	public class PostAuthAppConfigRequest : AjaxRequest
	{
        private const string PostAuthRequestmarker = "PostAuthAjaxRequestMarker";
        private const string Action = "postAuthAppConfig";

        public PostAuthAppConfigRequest()
            : base(Action)
        {
            this.manualMarkerName = PostAuthRequestmarker;
        }
	}
}
