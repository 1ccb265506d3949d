using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.UI.Payments;
using Wellezo.Poker.Features;
using Wellezo.Poker.Lobby;
using Wellezo.Poker.UI.Screens;
using BuyPageTableDataSource = Wellezo.Poker.UI.Payments.BuyPageTableDataSource;


namespace Wellezo.Poker.UI.Popups
{
	/// <summary>
	/// Confirmation when tapping on forced jp logo
	/// </summary>
	public class JumpFtuePopup : TwoButtonPopup
	{
		public const string JumpFtuePopupName = "JumpFtuePopup";
		protected JumpCard.ExecuteAction playAction;

		public void Initialize(JumpCard.ExecuteAction playAction)
		{
		}

		public override void OnDestroy()
		{
		}

		/// <summary>
		/// Called when [cancel dialog click].
		/// </summary>
		public void OnCancelDialogClick()
		{
		}

		/// <summary>
		/// Called when [confirm jump poker].
		/// </summary>
		public void OnConfirmJumpPoker()
		{
		}
	}
}
