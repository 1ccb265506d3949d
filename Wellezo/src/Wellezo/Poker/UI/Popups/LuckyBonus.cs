using System.Linq;
using System.Runtime.CompilerServices;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.LuckyBonus;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Poker.Slots.Common.UI;
using Behaviour = Wellezo.Casino.Unity.Behavior;

namespace Wellezo.Poker.UI.Popups
{
	/// <summary>
	/// Lucky Bonus Popup
	/// Controlls: Paytable, buy more, close
	/// uses the same Popup Framework as the normal Slot games.
	/// does not use the same reel code. i made this into its own individual
	/// entity because many times in the past we have had requirements added
	/// that were specific to this game, but added into the normal game
	/// so this should define it by itself without any of the slot game code from the
	/// other games
	/// </summary>
	[UnityEngine.RequireComponent(typeof(LuckyBonusCustomLoad))]
	public class LuckyBonus : global::Wellezo.Casino.Unity.UI.Popups.Popup
	{
		public const string SwitchToMegaLuckyBonus = "SwitchToMega";
		public const string WinEvent = "Win";
		public const string DisplayMultiplier = "DisplayMultiplier";
		public const string HideMultiplier = "HideMultiplier";
		public const string TotalWinnings = "totalWinnings";
		public const string WinningsMultiplier = "actualMultiplier";
		public const string RemainingSpins = "remainingLuckyBonusSpins";
		public const string FreeSpinReadyBannerKey = "slots.free_spin.ready";
		public const string GoodLuckyBannerKey = "slots.good_luck";
		public const string WinToUpBannerKey = "slots.win.150";
		public const int DefaultGoldAmount = 2;

		// ZTrack Constants
		private const string ZtrackCounterFlow = "flow";
		private const string ZtrackKingdomPopupDialog = "popup_dialog";
		private const string ZtrackClassLuckyBonusFree = "lucky_bonus_free";
		private const string ZtrackClassLuckyBonusPaid = "lucky_bonus_paid";
		private const string ZtrackFamilyWon = "won";
		private const string ZtrackGenusView = "view";
		private const string ZtrackGenusClose = "close";
		private const string ZtrackGenusSpin = "spin";

		/* instance
		*/
		public int SlotSpinTimeInMilliSeconds;

		/// <summary>
		/// The delay to fade in the symbols.
		/// </summary>
		public float ReelDelayTimeFloat;

		/// <summary>
		/// The overall scene offset relative to music/sounds.
		/// </summary>
		public int ReelOffset; // control sounds relative to animations

		public int winAnimationDelayInMilliseconds; // delay for win odometer rollup

		public SlotsReelContainer reelContainer;
		public PlayMakerFSM multiplierFsm;
		public UILabel bannerLabel;
		public UILabel totalChipsLabel;
		public UILabel goldLabel;
		public UIImageButton buyMoreButton;
		public UIImageButton payTableButton;
		public UIButton leftGoldButton;
		public UIButton centerGoldButton;
		public UIButton rightGoldButton;

		/******** Events *********/
		public delegate void LuckyBonusPopupLoadedHandler(LuckyBonus luckyBonus);
		public event LuckyBonusPopupLoadedHandler luckyBonusPopupLoaded;
		public delegate void SlotMachineStoppedHandler();
		public event SlotMachineStoppedHandler SlotMachineStopped;

		private bool isPayoutVisible;
		private bool isSpinning;
		private LuckyBonusFeature luckyBonusFeature;

		// Determines whether the bonus was bought using the slider or the fixed amount buttons
		private int goldAmount = DefaultGoldAmount;
		private SlotMachineInfo machineInfo;

		///////////
		// Unity //
		///////////

		/********************************************************
		*                           OnDestroy
		********************************************************/
		/// <summary>
		/// Raises the destroy event.
		/// </summary>
		public override void OnDestroy()
		{
			base.OnDestroy();
			reelContainer.reelContainerLoaded -= OnReelContainerLoaded;
			this.SlotMachineStopped -= OnLuckyBonusPopupStopped;
			if (this.luckyBonusFeature != null)
			{
				this.luckyBonusFeature.luckyBonusOnSpinResult -= OnSpinResult;
			}
		}

		/**************
		* SetupUI
		Called upon initialization of popup to set up UI. Note: Popup.Load will call the 'Show' method.
		* @param slotMachineInfo: machineInfo
		* @param luckyBonusFeature: feature
		* @return void
		***************/
		public void SetupUI(SlotMachineInfo slotMachineInfo, LuckyBonusFeature luckyBonusFeature)
		{
			this.machineInfo = slotMachineInfo;
			this.luckyBonusFeature = luckyBonusFeature;
			this.luckyBonusFeature.luckyBonusOnSpinResult += OnSpinResult;
			this.reelContainer.reelContainerLoaded += OnReelContainerLoaded;
			this.reelContainer.SetMachineInfo(slotMachineInfo);
			if (luckyBonusFeature.isFreeSpinEligible)
			{
				this.bannerLabel.text = LocalizationService.Get(FreeSpinReadyBannerKey);
			}
			if (this.luckyBonusPopupLoaded != null)
			{
				this.luckyBonusPopupLoaded(this);
			}
		}

		/********************************************************
		*                           SetupMegaUI
		********************************************************/
		/// <summary>
		/// Sets up the Mega UI.
		/// </summary>
		public void SetupMegaUI()
		{
		}

		/**************
		* Spin
		Performs spin
		* @return void
		***************/
		public void Spin()
		{
			if (this.isSpinning)
			{
				return;
			}
			this.isSpinning = true;
			this.bannerLabel.text = LocalizationService.Get(GoodLuckyBannerKey);
			this.reelContainer.SpinMachine();
			this.luckyBonusFeature.SpinFreeSlot();
		}

		/**************
		* OnSpinResult
		*	Performs on spin result
		* @return void
		***************/
		private void OnSpinResult()
		{
			if (this.luckyBonusFeature.requestStatus == LuckyBonusFeature.SpinSlotRequestStatus.Success)
			{
				// The reels stop where each shows its symbol of the combination won.
				System.Collections.Generic.List<object> stops = new System.Collections.Generic.List<object>();
				for (int reel = 0; reel < this.luckyBonusFeature.reelSymbols.Count; reel++)
				{
					stops.Add(this.machineInfo.reels[reel].symbols.IndexOf((string)this.luckyBonusFeature.reelSymbols[reel]));
				}
				this.reelContainer.StopMachineAtSymbols(new CheckableList(stops), this.ReelDelayTimeFloat);
			}
			else
			{
				this.reelContainer.StopMachine(this.ReelDelayTimeFloat);
			}
			this.ShowSpinResult();
		}

		/********************************************************
		*                           ShowPayTablePopup
		********************************************************/
		/// <summary>
		/// Shows the pay table popup.
		/// </summary>
		public void ShowPayTablePopup()
		{
		}

		/********************************************************
		*                           ShowBuyPage
		********************************************************/
		/// <summary>
		/// Shows the buy page.
		/// </summary>
		public void ShowBuyPage()
		{
		}

		/********************************************************
		*                           SetGoldAmount
		********************************************************/
		/// <summary>
		/// Sets the gold amount.
		/// </summary>
		/// <param name="goldAmount">Gold amount.</param>
		public void SetGoldAmount(int goldAmount)
		{
		}

		/********************************************************
		*                           OnClose
		********************************************************/
		/// <summary>
		/// Called when the close button is clicked.
		/// </summary>
		public void OnClose()
		{
			this.Dismiss();
		}

		/********************************************************
		*                           SwitchedToMegaLuckyBonus
		********************************************************/
		/// <summary>
		/// Switches the lucky bonus popup to mega lucky bonus mode.
		/// </summary>
		public void SwitchedToMegaLuckyBonus()
		{
		}

		/**************
		* UpdateGoldLabelAfterPurchase
		*	updates the total gold label after purchase
		* @return void
		***************/
		public void UpdateGoldLabelAfterPurchase()
		{
		}

		/////////////////////////////////
		// Reel Container Notification //
		/////////////////////////////////

		/**************
		* OnReelContainerLoaded
		* @param SlotsReelContainer: reelContainer
		* @return void
		***************/
		private void OnReelContainerLoaded(SlotsReelContainer reelContainer)
		{
			reelContainer.SetMachineInfo(this.machineInfo);
		}

		/**************
		* ShowSpinResult
		*	Note that while this is being done index 0 on the spin result set is the highest multiplier earned
		* @return void
		***************/
		private void ShowSpinResult()
		{
			this.isSpinning = false;
			if (this.luckyBonusFeature.requestStatus == LuckyBonusFeature.SpinSlotRequestStatus.Success)
			{
				this.totalChipsLabel.text = this.luckyBonusFeature.chipsGranted.ToString("N0");
			}
		}

		/**************
		* OnLuckyBonusPopupStopped
		* @return void
		***************/
		private void OnLuckyBonusPopupStopped()
		{
		}

		/**************
		* OnBannerPopupLoaded
		* @param UnityEngine.GameObject: popup
		* @return void
		***************/
		private void OnBannerPopupLoaded(UnityEngine.GameObject popup)
		{
		}

		/**************
		* OnBannerPopupShown
		* @return void
		***************/
		private void OnBannerPopupShown()
		{
		}

		/**************
		* OnBannerPopupDismissed
		* @param Wellezo.Casino.Unity.UI.Popups.Popup: sender
		* @param Wellezo.Casino.Unity.UI.Popups.PopupDismissedEventArgs: e
		* @return void
		***************/
		private void OnBannerPopupDismissed(Wellezo.Casino.Unity.UI.Popups.Popup sender, PopupDismissedEventArgs e)
		{
		}
	}
}
