namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// The names other callers give to the popup's events, and the options of a popup built from a table of them.
	/// </summary>
	public abstract partial class Popup
	{
		public const string PopupCreateTitleKey = "title";
		public const string PopupCreateMessageOption = "message";
		public const string PopupCreateCloseButtonOption = "closeButton";
		public const string PopupCreateLeftButtonOption = "leftButton";

		public event DisplayedEventHandler MessageDisplayed
		{
			add { this.displayed += value; }
			remove { this.displayed -= value; }
		}

		public event DismissedEventHandler MessageDismissed
		{
			add { this.dismissed += value; }
			remove { this.dismissed -= value; }
		}

		public event DismissedEventHandler Dismissed
		{
			add { this.dismissed += value; }
			remove { this.dismissed -= value; }
		}
	}
}
