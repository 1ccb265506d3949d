using Wellezo.Casino.Network;

namespace Wellezo.Poker.Features.Avatar
{
    public class GetAvatarListRequest : AjaxRequest
    {
        private const int LargeResolution = 3;
	}
}
