using System.Collections.Generic;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// A popup as a message to the player: its title and body, the kind of message it shows, its button clicks with
	/// that kind, and the values its views and FSM read (the popup's data component).
	/// </summary>
	public abstract partial class Popup
	{
		public delegate void MessageButtonClicked(Popup sender, PopupButtonClickedEventArgs e);

		/// <summary>
		/// The kinds of message a popup shows; the Facebook ones are tracked by their number.
		/// </summary>
		public enum PopupType
		{
			None = 0,
			Warning = 1,
			Ban = 2,
			Suspend = 3,
			ShareFacebook = 6,
			ConnectFacebook = 7
		}

		/// <summary>
		/// The values the popup's views and FSM read; a data source registered to the popup writes them.
		/// </summary>
		public class DataComponent
		{
			public readonly Dictionary<string, object> Data = new Dictionary<string, object>();
		}

		public int messageType;

		public readonly DataComponent component = new DataComponent();

		/// <summary>
		/// Raised when one of the message's buttons is clicked; the popup listens (OnPopupButtonClicked) while it waits for it.
		/// </summary>
		protected MessageButtonClicked messageButtonClicked;

		public string PopupTitle
		{
			get { return this.titleLabel != null ? this.titleLabel.text : null; }
			set { if (this.titleLabel != null) this.titleLabel.text = value; }
		}

		public string Body
		{
			get { return this.bodyLabel != null ? this.bodyLabel.text : null; }
			set { if (this.bodyLabel != null) this.bodyLabel.text = value; }
		}

		/// <summary>
		/// The app the popup belongs to, which holds the data sources by name.
		/// </summary>
		protected CasinoApp poker
		{
			get { return CasinoApp.Instance; }
		}

		/// <summary>
		/// A message button was clicked: the message has its answer and goes.
		/// </summary>
		protected void OnPopupButtonClicked(Popup sender, PopupButtonClickedEventArgs e)
		{
			this.Dismiss();
		}
	}
}
