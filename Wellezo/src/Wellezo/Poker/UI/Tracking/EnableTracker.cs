using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Poker.UI.Tracking {
	public class EnableTracker: Behavior {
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
		#endregion
		
		#region monobehavior methods
		public virtual void OnEnable() {
        }
		#endregion
	}
}
