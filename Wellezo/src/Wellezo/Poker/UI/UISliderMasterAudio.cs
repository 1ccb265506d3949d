using UnityEngine;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI
{
    [RequireComponent (typeof(UISlider))]
	public class UISliderMasterAudio : Behavior{
		public string sliderChangedSound;	// the event to play whenever the slider's value changes
		
		#region PRIVATE
		public UISlider slider;	// caching our slider
		private float lastSliderValue;	// trigger our sound only when the slider's value changes
        [HideInInspector]
		public bool audioEnabled = false; // initializing this to false because it's possible for the slider change event to happen when the scene loads so we want to disable this for a frame
		#endregion

		public void Awake() {
		}

		public void OnDestroy() {
		}

		private void SliderChanged() {
		}
	}
}
