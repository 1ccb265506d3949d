/*
 * Runs the lucky bonus slot. At start it requests the user's state, then requests a normal pay
 * table and a gold pay table, and it finishes initialization once both tables have arrived.
 * SpinFreeSlot and SpinPaidSlot set requestStatus to Sent and send a spin. The reply updates the
 * state, reel symbols, multiplier and chip totals, or else marks the spin as failed, and then
 * raises luckyBonusOnSpinResult. Paid spins reuse the free spin handlers. totalChipsWon keeps
 * adding across spins until ResetTotalChipsWon clears it.
 */
using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.LuckyBonus
{
	[CasinoFeature(Name)]
	public class LuckyBonusFeature : EPRequestFeature
	{
		public delegate void LuckyBonusOnSpinResultHandler();

		public enum SpinSlotRequestStatus
		{
			Normal = 0, // not requesting a spin
			Sent,       // spin command is sent, but no response from the backend is received yet
			Success,    // received successful response
			Failure     // receive a response indicating failure
		}

		public const string Name = "LuckyBonus";

		public const string LogChannel = "LuckyBonus";

		public const string FreeSpinEligibleKey = "eligible";

		public const string TotalLuckyBonusSpinsKey = "total_lucky_bonus_spins";

		public const string MultiplierKey = "multiplier";

		public const string ChipGrantedKey = "chip_granted";

		public const string TotalChipKey = "total_chip";

		public const string NextEligibleTimeKey = "next_eligible_time";

		public const string ActualMultiplierKey = "actual_multiplier";

		public const string ReelSymbolsKey = "combos";

		public const string PayoutAmountKey = "amount";

		public const string TotalGoldKey = "total_gold";

		public const string PayoutMultiplierKey = "goldMultiplier";

		public const string PayoutResponseKey = "LuckyBonusPaytableResponse";

		public const string PayoutResponseResultKey = "res";

		public const string IsMegaLuckyBonusKey = "isMegaLuckyBonus";

		public const string LocalNotifTitle = "slots.lucky_bonus_slots";

		public const string LocalNotifyBody = "slots.lucky_bonus_notif_body";

		private const string ResetNotifName = "LuckyBonusResetLocalNotif";

		private const int InvalidPayoutKey = -1;

		/// <summary>
		/// These flags are set when the normal table and the gold table arrive. Both must be true
		/// before the feature reports success.
		/// </summary>
		private bool payoutFinishInitialization;

		private bool goldPayoutFinishInitialization;

		public SpinSlotRequestStatus requestStatus { get; private set; }

		public bool isFreeSpinEligible { get; private set; }

		public int totalLuckyBonusSpins { get; private set; }

		public int multiplier { get; private set; }

		public long chipsGranted { get; private set; }

		public long totalChipsWon { get; private set; }

		public long nextEligibleTime { get; private set; }

		public CheckableList reelSymbols { get; private set; }

		public List<CheckableDictionary> payTable { get; private set; }

		public List<CheckableDictionary> payTableGold { get; private set; }

		/// <summary>
		/// Raised after every spin reply, whether it succeeded or failed; handlers tell the two
		/// apart by reading requestStatus. Dispose clears all subscribers.
		/// </summary>
		public event LuckyBonusOnSpinResultHandler luckyBonusOnSpinResult;

		public void ResetTotalChipsWon()
		{
			this.totalChipsWon = 0;
		}

		protected override void Dispose(bool disposing)
		{
			this.luckyBonusOnSpinResult = null;
			base.Dispose(disposing);
		}

		protected override EPRequest GetRequest()
		{
			return new LuckyBonusRequest(LuckyBonusRequest.StateCommand);
		}

		protected override bool ValidateResponse(EPResponse response)
		{
			// A state reply is valid only if it has both the eligibility key and the next eligible
			// time key; the other state keys are optional.
			return response.payload.ContainsKey(FreeSpinEligibleKey) && response.payload.ContainsKey(NextEligibleTimeKey);
		}

		/// <summary>
		/// Keeps the user's lucky bonus state, then loads the chip and the gold pay tables; the feature is ready once both are there.
		/// </summary>
		protected override void HandleSuccess(EPResponse response)
		{
			this.ReadState(response.payload);
			// The two table requests are in flight together. Their replies may arrive in either
			// order, and each one is filed by the isMegaLuckyBonus flag it carries, not by which
			// request sent it.
			this.RequestPayoutTable(false);
			this.RequestPayoutTable(true);
		}

		private void ReadState(CheckableDictionary state)
		{
			// Each read passes the current value as its default, so a key missing from a reply
			// keeps the previous value instead of resetting it.
			this.isFreeSpinEligible = state.GetValueOrDefault(FreeSpinEligibleKey, this.isFreeSpinEligible);
			this.totalLuckyBonusSpins = state.GetValueOrDefault(TotalLuckyBonusSpinsKey, this.totalLuckyBonusSpins);
			this.multiplier = state.GetValueOrDefault(MultiplierKey, this.multiplier);
			this.nextEligibleTime = state.GetValueOrDefault(NextEligibleTimeKey, this.nextEligibleTime);
		}

		protected override void HandleFailure(EPResponse response)
		{
			// When the state request fails, neither pay table is requested.
			this.FinishInitialization(false);
		}

		public void SpinFreeSlot()
		{
			// The status stays Sent until one of the two reply handlers runs.
			this.requestStatus = SpinSlotRequestStatus.Sent;
			new LuckyBonusRequest(LuckyBonusRequest.FreeSpinCommand).Send(null, this.HandleFreeSpinSlotResponseSuccess, this.HandleFreeSpinSlotResponseFailure);
		}

		private void ScheduleLuckyBonusLocalNotif()
		{
		}

		private void HandleFreeSpinSlotResponseFailure(EPResponse response)
		{
			Wellezo.Core.Util.Log.Warning(LogChannel, "The spin was refused: {0}", response.errorCode);
			// A refused spin leaves reelSymbols, chipsGranted and totalChipsWon as they were after
			// the last successful spin.
			this.requestStatus = SpinSlotRequestStatus.Failure;
			if (this.luckyBonusOnSpinResult != null)
			{
				this.luckyBonusOnSpinResult();
			}
		}

		private void HandleFreeSpinSlotResponseSuccess(EPResponse response)
		{
			CheckableDictionary result = response.payload;
			this.ReadState(result);
			this.reelSymbols = result.GetValueOrDefault<CheckableList>(ReelSymbolsKey);
			// actual_multiplier overrides the multiplier that ReadState just read. For example, a
			// state multiplier of 2 with an actual multiplier of 3 leaves 3.
			this.multiplier = result.GetValueOrDefault(ActualMultiplierKey, this.multiplier);
			this.chipsGranted = result.GetValueOrDefault<long>(ChipGrantedKey);
			// chipsGranted holds only this spin's chips, and the total accumulates them. For
			// example, spins of 500 and 1200 give totalChipsWon 1700.
			this.totalChipsWon += this.chipsGranted;
			// The status is set before the event is raised, so handlers already see Success.
			this.requestStatus = SpinSlotRequestStatus.Success;
			this.ScheduleLuckyBonusLocalNotif();
			if (this.luckyBonusOnSpinResult != null)
			{
				this.luckyBonusOnSpinResult();
			}
		}

		public void SpinPaidSlot(int goldAmount)
		{
			this.requestStatus = SpinSlotRequestStatus.Sent;
			new LuckyBonusRequest(goldAmount).Send(null, this.HandleSpinPaidRequestSuccess, this.HandleSpinPaidRequestFailure);
		}

		private void HandleSpinPaidRequestFailure(EPResponse response)
		{
			// Paid spin replies share the free spin handling, including the state update and the
			// event.
			this.HandleFreeSpinSlotResponseFailure(response);
		}

		private void HandleSpinPaidRequestSuccess(EPResponse response)
		{
			this.HandleFreeSpinSlotResponseSuccess(response);
		}

		private void RequestPayoutTable(bool isMegaLuckyBonus)
		{
			new GetPayTableRequest(isMegaLuckyBonus).Send(null, this.HandleSuccessfulPayTableRequest, this.HandleFailedPayTableRequest);
		}

		private void HandleFailedPayTableRequest(AjaxResponse response)
		{
			// Only the first failure before initialization matters, so a later failure does not
			// call FinishInitialization again.
			if (!this.isInitialized)
			{
				this.FinishInitialization(false);
			}
		}

		private void HandleSuccessfulPayTableRequest(AjaxResponse response)
		{
			// A reply without the payout key becomes an empty dictionary. That gives no rows and a
			// false mega flag, so the reply is filed as an empty normal table.
			CheckableDictionary payout = response.responseData.CreateCheckableDictionaryForKey(PayoutResponseKey) ?? new CheckableDictionary();
			List<CheckableDictionary> table = new List<CheckableDictionary>();
			CheckableList rows = payout.GetValueOrDefault<CheckableList>(PayoutResponseResultKey);
			// A null row list ends the loop at once, and each row is cast to CheckableDictionary,
			// so a row of any other type throws.
			for (int i = 0; rows != null && i < rows.Count; i++)
			{
				table.Add((CheckableDictionary)rows[i]);
			}
			if (payout.GetValueOrDefault<bool>(IsMegaLuckyBonusKey))
			{
				this.payTableGold = table;
				this.goldPayoutFinishInitialization = true;
			}
			else
			{
				this.payTable = table;
				this.payoutFinishInitialization = true;
			}
			// The isInitialized check stops a late or repeated table reply from finishing
			// initialization a second time.
			if (this.payoutFinishInitialization && this.goldPayoutFinishInitialization && !this.isInitialized)
			{
				this.FinishInitialization(true);
			}
		}
	}
}
