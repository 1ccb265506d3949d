using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class OneButtonPopup : DynamicDataPopup 
	{
		#region Constants
		
		/// <summary>
		/// Callback result
		/// </summary>
		public const int SingleButtonClicked = 0;

		public const string RewardKey = "reward";

		#endregion
		
		#region Member Variables
		
		/// <summary>
		/// OK button on popup
		/// </summary>
		public GameObject button;
		
		private int buttonPressed = SingleButtonClicked;
		
		#endregion
		
		#region Events

		/// <summary>
		/// Sends broadcast on button press
		/// </summary>
		public event ButtonClicked cancelClicked = null;

		public event ButtonClicked buttonClicked = null;

		#endregion
		
		#region Public Methods

		public void OnButtonClick()
		{
			if (buttonClicked != null)
			{
				this.buttonClicked(this, button, SingleButtonClicked);
			}
		}
		
		public void OnCancelClick()
		{
			if (this.cancelClicked != null)
			{
				this.cancelClicked(this, button, SingleButtonClicked);
			}
		}

		/// <summary>
		/// The button was pressed, as its click.
		/// </summary>
		protected void OneButtonPressed(GameObject pressedButton)
		{
			OnButtonClick();
		}

		/// <summary>
		/// Tells the one who showed the popup that it was closed with the result given.
		/// </summary>
		protected void Report(int result)
		{
			if (this.cancelClicked != null)
			{
				this.cancelClicked(this, button, result);
			}
		}

		/// <summary>
		/// Shows what the button earns (the popup's "reward" data), none when null.
		/// </summary>
		protected void UpdateReward(string reward)
		{
			Add(RewardKey, reward ?? string.Empty, true);
			BroadcastData();
		}
		#endregion
	}
}
