using Wellezo.Casino.Network;

namespace Wellezo.Poker.Features.Avatar
{
    /// <summary>
    /// Asks for the avatars: all of them, the Facebook one and the user's own, with images at the large resolution.
    /// </summary>
    public class GetAvatarListRequest : AjaxRequest
    {
        private const int LargeResolution = 3;

        public const string Action = "getAvatarList";

        private const string ResolutionKey = "resolution";

        public GetAvatarListRequest() : base(Action)
        {
            this.AddParameter(ResolutionKey, LargeResolution);
        }
	}
}
