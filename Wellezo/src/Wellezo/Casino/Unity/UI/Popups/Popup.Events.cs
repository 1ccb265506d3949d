using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// The names other callers give to the popup's events, its clock, and the options of a popup built from a table of them.
	/// </summary>
	public abstract partial class Popup
	{
		public const string PopupCreateTitleKey = "title";
		public const string PopupCreateMessageOption = "message";
		public const string PopupCreateCloseButtonOption = "closeButton";
		public const string PopupCreateLeftButtonOption = "leftButton";

		/// <summary>
		/// The clock a popup's timed parts (DismissPopupOnTimer) read: the game's time, in seconds.
		/// </summary>
		public class PopupTimer
		{
			public float CurrentTime
			{
				get { return Time.time; }
			}
		}

		private static readonly PopupTimer timer = new PopupTimer();

		public PopupTimer Timer
		{
			get { return timer; }
		}

		/// <summary>
		/// The popup the object belongs to: on the object itself or the nearest of its parents.
		/// </summary>
		public static Popup FindClosest(GameObject part)
		{
			return part.GetComponentInParent<Popup>();
		}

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
