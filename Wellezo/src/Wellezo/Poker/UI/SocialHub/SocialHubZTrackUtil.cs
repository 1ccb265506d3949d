/*
 * Holds the counter name for social tracking and a private lookup from strings to ints.
 */
using System.Collections.Generic;

namespace Wellezo.Poker.UI.SocialHub
{
	public static class SocialHubZTrackUtil
	{
		public const string ZTrackCounter = "social";

		private static Dictionary<string, int> counterLookup;
	}
}
