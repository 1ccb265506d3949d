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
		#endregion
	}
}
