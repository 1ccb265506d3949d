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
		public const string CommandName = "guestSetting";

		/// <summary>
		/// Sends the guest's new name and avatar; a null one is left as it is.
		/// </summary>
		public GuestSettingRequest(string name, int? avatarId) : base(CommandName)
		{
			if (name != null)
			{
				this.AddParameter(NameKey, name);
			}
			if (avatarId.HasValue)
			{
				this.AddParameter(AvatarKey, avatarId.Value);
			}
		}
	}
}
