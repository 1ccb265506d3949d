using Wellezo.Casino;
using Wellezo.Casino.Chat;

namespace Wellezo.Poker.MuteOption
{
	/// <summary>
	/// Why a player is muted.
	/// </summary>
	public enum MuteCategory
	{
		Pirate
	}

	/// <summary>
	/// Who is muted, and why.
	/// </summary>
	public class MuteRequestMuteParameters
	{
		public MuteCategory Category { get; private set; }

		public string Zid { get; private set; }

		public MuteRequestMuteParameters(MuteCategory category, string zid)
		{
			this.Category = category;
			this.Zid = zid;
		}
	}

	/// <summary>
	/// The player's choice to mute another player's chat: kept by the table chat's mute list.
	/// </summary>
	public class MuteOption
	{
		public MuteRequestMuteParameters MuteParameters { get; set; }

		public bool IsMuted
		{
			get
			{
				SmartfoxChat chat = Chat();
				return chat != null && this.MuteParameters != null && chat.IsUserMuted(this.MuteParameters.Zid);
			}
		}

		public bool Enabled
		{
			get
			{
				return this.IsMuted;
			}
			set
			{
				SmartfoxChat chat = Chat();
				if (chat == null || this.MuteParameters == null)
				{
					return;
				}

				if (value)
				{
					chat.MuteUser(this.MuteParameters.Zid);
				}
				else
				{
					chat.UnmuteUser(this.MuteParameters.Zid);
				}
			}
		}

		private static SmartfoxChat Chat()
		{
			return CasinoApp.Instance.features.GetFeature<SmartfoxChat>();
		}
	}
}
