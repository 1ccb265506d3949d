using Wellezo.Casino.Network;

namespace Wellezo.Poker.Requests
{
	/// <summary>
	/// Asks the EP for the game servers; the answer's "sfxlist" maps each server id to its host ("sfx"),
	/// "port", "sfxtype" and "totalUsers".
	/// </summary>
	public class GetSfxServersRequest : EPRequest
	{
		public const string CommandName = "getSfxServers";

		public GetSfxServersRequest() : base(CommandName)
		{
		}
	}
}
