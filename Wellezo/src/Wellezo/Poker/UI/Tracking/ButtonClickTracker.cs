using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Poker.UI.Tracking
{
	public class ButtonClickTracker: Behavior
	{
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
		
		//overrides (should be false other than in special cases)
		public bool useAppVersionAsFamily;		
		public bool useAuthFlowTracker;
		#endregion

		#region monobehavior methods
		private void Start() 
        {
        }
		#endregion

		#region ZTrack stuff
		/// <summary>
		/// Sets what a click counts, in the order StatsManager.LogPhylum takes it.
		/// </summary>
		public void Setup(string counter, string kingdom, string classValue, string family, string phylum)
		{
			this.counter = counter;
			this.kingdom = kingdom;
			this.classValue = classValue;
			this.family = family;
			this.phylum = phylum;
		}

		public void OnClick() 
        {
        }
		#endregion
	}
}
