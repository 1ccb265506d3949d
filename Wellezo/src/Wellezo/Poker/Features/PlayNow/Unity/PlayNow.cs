/*
 * Picks a table from the loaded table list and joins it right away through the active poker
 * session. It stores the player's experiment variant in PlayerPrefs just before joining.
 */
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.TableList;
using Wellezo.Poker.Smartfox;

namespace Wellezo.Poker.Features.PlayNow.Unity
{
	[CasinoFeature(Name)]
	public class PlayNow : InstantFeature
	{
		public const string Name = "PlayNow";
		private const int SmallestMinBuyin = 20;
		private const string NormalTablesKey = "normal";
		private const string VariantKey = "PlayNow.variant";

		/// <summary>
		/// Plays now at the normal table of the list with the smallest buy-in, one of at least SmallestMinBuyin,
		/// through the active game session; the variant that played is kept.
		/// </summary>
		public void DataRetrieved(TableListFeature tableListFeature)
		{
			// When no table list or no normal list is present, tables stays null, the loop is
			// skipped and the method returns without joining.
			CheckableList tables = tableListFeature.TableList == null ? null : tableListFeature.TableList.GetValueOrDefault<CheckableList>(NormalTablesKey);
			CheckableDictionary chosen = null;
			for (int i = 0; tables != null && i < tables.Count; i++)
			{
				CheckableDictionary table = (CheckableDictionary)tables[i];
				long buyIn = table.GetValueOrDefault<long>(TableListFeature.BuyInKey);
				// Buy-ins below SmallestMinBuyin are skipped, and among the rest the smallest
				// wins; with a strict less-than, the first table wins a tie. For example, buy-ins
				// 10, 50, 20 and 100 choose 20.
				if (buyIn >= SmallestMinBuyin && (chosen == null || buyIn < chosen.GetValueOrDefault<long>(TableListFeature.BuyInKey)))
				{
					chosen = table;
				}
			}
			PokerSession session = SmartfoxConnectionManager.Instance.activeSession as PokerSession;
			// With no suitable table, or no active session of type PokerSession, nothing is joined
			// and no variant is saved.
			if (chosen == null || session == null)
			{
				return;
			}
			this.SaveVariant();
			// The room is requested by the chosen table's player count and its small and big
			// blinds, not by any table id.
			session.JoinRoom(chosen.GetValueOrDefault<int>(TableListFeature.PlayerCountKey), chosen.GetValueOrDefault<long>(TableListFeature.SmallBlindKey),
				chosen.GetValueOrDefault<long>(TableListFeature.BigBlindKey), null);
		}

		private void SaveVariant()
		{
			PlayerPrefs.SetInt(VariantKey, (int)CasinoApp.Instance.experiments.GetVariant(Name));
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}
