using Wellezo.Casino.Network;

namespace Wellezo.Poker.Profile
{
	/// <summary>
	/// Guest setting request.
	/// </summary>
	public class GuestSettingRequest : EPRequest
	{		
		public const string NameKey = "name";
		public const string AvatarKey = "avatar";		
	}
}
