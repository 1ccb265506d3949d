/*
 * Leagues badge with a badge sprite, a fallback sprite, a tier label and a uid key set in the
 * inspector, plus a cached atlas and sprite name. Every method here has an empty body.
 */
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Unity.Leagues
{
	public class DataBoundLeaguesBadge : Behavior
	{
		public UISprite badgeSprite;
		public UISprite failedToGetBadgeSprite;
		public UILabel tierLabel;
		public string uidKey;

		private UIAtlas badgeAtlas;
		private string badgeSpriteName;

		private void OnDestroy()
		{
		}

		public void UpdateFromDictionary(CheckableDictionary dictionary)
		{
		}

		private void LookUpLeaguesInfoForUid(string uidString)
		{
		}

		private void UpdateBadgeForTier(LeaguesFeature leaguesFeature, int tier, bool isElite)
		{
		}

		private void ImageAtlasLoaded(GameObject imageAtlas)
		{
		}

		private void OnFailedToGetBadge()
		{
		}
	}
}
