using Wellezo.Casino.Unity;

namespace Wellezo.Casino.SmartLobby.UI
{
	/// <summary>
	/// A card of the smart lobby: one game mode with its play and edit buttons. The card's buttons call
	/// OnPlayPressed and OnEditPressed; each game mode's card says what its play and edit do.
	/// </summary>
	public abstract class SmartLobbyCard : Behavior
	{
		/// <summary>
		/// False while the card's game mode can't be played; a tap on play then runs the card's disabled action.
		/// </summary>
		public bool isGameModeEnabled = true;

		public void OnPlayPressed()
		{
			if (isGameModeEnabled)
			{
				ExecutePlayAction();
			}
			else
			{
				ExecuteGameModeDisabledAction();
			}
		}

		public void OnEditPressed()
		{
			HandleEditPressed();
		}

		/// <summary>
		/// Called by the card's edit popup when it closes.
		/// </summary>
		public void OnEditPopupClosed()
		{
			HandleEditPopupClosed();
		}

		protected abstract void ExecutePlayAction();

		protected virtual void ExecuteGameModeDisabledAction()
		{
		}

		protected virtual void HandleEditPressed()
		{
		}

		protected virtual void HandleEditPopupClosed()
		{
		}

		protected virtual void OnDestroy()
		{
		}
	}
}
