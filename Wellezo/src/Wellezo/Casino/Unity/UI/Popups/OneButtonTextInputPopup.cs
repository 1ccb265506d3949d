using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class OneButtonTextInputPopup : Popup 
	{
		/// <summary>
		/// OK button on popup
		/// </summary>
		public GameObject button;
		
		public UIInput textInput;
		
		private int buttonPressed;
		
		#region Public Methods

		public override void Start()
		{
			base.Start();
			if (this.textInput != null)
			{
				// Mobile devices dont handle the select very well
				this.textInput.Select();
			}
		}
		
		public void OnButtonClick()
		{
		}
		
		public void OnCancelClick()
		{
		}
		#endregion
	}
}
