using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;

//*Ztrack stuff
namespace Wellezo.Poker.UI.Tracking
{
	public class ToggleTracker: Behavior
	{
		public UIToggle toggleScript;

		#region inspector fields
		public string counter;
		public string value;
		
		//local variables that should persist between app versions
		public string kingdom;
		public string phylum;
		public string classValue;
		
		//non-persistent local variables
		public string family;
		public string genus;
		public string milestone;
		public int sampleDenominator;
		
		//toggle value overrides if you don't want to rely on the toggle
		public string toggleOnString;
		public string toggleOffString;
		public string toggleVariableString;
		#endregion

		private bool didReceiveInitialChange = false;

		#region monobehavior methods
		private void Awake() {
        }
		#endregion

		#region ZTrack stuff
		public void OnToggle() {
        }
		#endregion
	}
}
