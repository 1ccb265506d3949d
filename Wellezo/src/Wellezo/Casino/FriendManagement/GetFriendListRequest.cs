/*
 * Ajax request with the action "getFriendList" and no parameters; the constructor does not add
 * either picture-URL key.
 */
using Wellezo.Casino.Network;

namespace Wellezo.Casino.FriendManagement
{
    public class GetFriendListRequest : AjaxRequest
    {
		public const string WITH_PICTURE_URLS = "withPictureUrls";
		public const string WITH_CACHED_PICTURE_URLS = "withCachedPictureUrls";
		public const string Action = "getFriendList";

		public GetFriendListRequest() : base(Action)
		{
		}
    }
}
