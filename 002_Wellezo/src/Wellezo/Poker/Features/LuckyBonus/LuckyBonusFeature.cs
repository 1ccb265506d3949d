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

		public event LuckyBonusOnSpinResultHandler luckyBonusOnSpinResult;

		public void ResetTotalChipsWon()
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		protected override void HandleSuccess(EPResponse response)
		{
		}

		protected override void HandleFailure(EPResponse response)
		{
		}

		public void SpinFreeSlot()
		{
		}

		private void ScheduleLuckyBonusLocalNotif()
		{
		}

		private void HandleFreeSpinSlotResponseFailure(EPResponse response)
		{
		}

		private void HandleFreeSpinSlotResponseSuccess(EPResponse response)
		{
		}

		public void SpinPaidSlot(int goldAmount)
		{
		}

		private void HandleSpinPaidRequestFailure(EPResponse response)
		{
		}

		private void HandleSpinPaidRequestSuccess(EPResponse response)
		{
		}

		private void RequestPayoutTable(bool isMegaLuckyBonus)
		{
		}

		private void HandleFailedPayTableRequest(AjaxResponse response)
		{
		}

		private void HandleSuccessfulPayTableRequest(AjaxResponse response)
		{
		}
	}
}
