/*
 * Constant tracking names for game types, the lobby and hand phases, plus a map from server type
 * to name. The static constructor is empty, so the map stays null.
 */
using System.Collections.Generic;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.StatTracking
{
	public static class ZTrackUtil 
	{
		public const string HoldEm = "holdem";
		public const string Jump = "jump_poker";
		public const string SitNGo = "sit_n_go";
		public const string Shootout = "shootout";
		public const string Tourney = "tourney";
		public const string Vip = "vip";
		public const string Lobby = "lobby";

		/// <summary>
		/// Phase names for before the turn, after it, and at the end of the hand.
		/// </summary>
		public const string PreStreetPhase = "pre_turn";
		public const string PostStreetPhase = "post_turn";
		public const string EndOfHandPhase = "hand_end";

		private const int NumberOfCardsForStreet = 4;
		
		private static readonly Dictionary<ServerInformation.ServerType, string> ServerTypeToString;

		static ZTrackUtil() 
		{
		}
	}
}
