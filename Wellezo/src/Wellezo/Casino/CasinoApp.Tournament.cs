using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Lobby;

namespace Wellezo.Casino
{
	/// <summary>
	/// The player's standing in the tournament it plays (its place and its shootout round), the Sit-n-Go
	/// configuration it was shown, the features' ZTrack events and the messages the app shows.
	/// </summary>
	public partial class CasinoApp
	{
		public delegate void TournamentPlaceChangedHandler();

		private int playerTournamentPlace;

		public event TournamentPlaceChangedHandler OnTournamentPlaceChanged;

		public int PlayerTournamentPlace
		{
			get { return this.playerTournamentPlace; }
			set
			{
				this.playerTournamentPlace = value;
				if (this.OnTournamentPlaceChanged != null)
				{
					this.OnTournamentPlaceChanged();
				}
			}
		}

		public int PlayerTournamentRound { get; set; }

		public SitNGoConfigRequestData TournamentConfig { get; set; }

		/// <summary>
		/// Counts the action under its phylum, its species as the class.
		/// </summary>
		public void Trackit(ZTrackAction action)
		{
			ZTrackPhpWrapper.Instance.AppendCounter(action.phylum, string.Empty, action.kingdom, action.phylum, action.species, action.family, action.genus);
		}

		/// <summary>
		/// Clears the popups waiting to show, but the error ones.
		/// </summary>
		public void ClearAllMessages()
		{
			PopupDisplayer displayer = PopupManager.Instance.popupDisplayer;
			if (displayer != null)
			{
				displayer.ClearAllNonErrorPopups();
			}
		}
	}
}
