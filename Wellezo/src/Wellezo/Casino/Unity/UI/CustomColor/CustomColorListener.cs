using System.Collections;
using UnityEngine;
using Wellezo.Casino.Unity.UI.CustomColor;

namespace Wellezo.Casino.Unity.UI.CustomColor
{
	/// <summary>
	/// Attach this script to UIWidgets that should have a custom color applied to them. Set the 'channel'
	/// variable in the editor to a string value to describe a category of widget that should all be changed 
	/// from the same source.
	/// </summary>
	public partial class CustomColorListener : Behavior
	{
		// Specify an array of widgets in the editor that should have their color changed. For example, for
		// the left HUD, we may have an array with the colors for:
		// - badge
		// - exp bar background
		// - gem background
		// - gold background
		public UIWidget[] affectedWidgets;

		// Name of a color channel. All color update messages come through CustomColorManager channels,
		// and have an arbitrary identifier associated with them specifying the channel to which they
		// belong. 
		//
		// Different widgets should be placed in different color channels depending on what group each
		// should fade together with and how those groups should fade vs one another.
		public string channel;

		// Value between 0 and infinity describing how long the transition should take in seconds.
		public float transitionTimeSeconds;

		// Determines the smoothness of the transition by specifying how frequently the color updates
		// should occur between the original color and the new color. If there should be 4 color updates
		// per second for example, then the frequency should be set to 0.25f (i.e. 1 / 4 = 0.25f)
		public float secondsBetweenTransitionUpdates;
		
		
		
		//
		// Unity functions and coroutines
		//

		/// <summary>
		/// Unity callback; on awake, subscribe to the relevant color channel
		/// </summary>
		private void Awake()
		{
			CustomColorManager.Instance.SubscribeToChannel(channel, HandleChannelUpdated);
		}

		/// <summary>
		/// Unity callback; sets the initial colors for the affected widgets 
		/// based on the color stored in the channel at launch
		/// </summary>
		private void OnEnable()
		{
			SetColorOfAffectedWidgets(CustomColorManager.Instance.GetChannelColor(channel));
		}

		/// <summary>
		/// Unity callback; on destroy, unsubscribe from the relevant color channel
		/// </summary>
		private void OnDestroy()
		{
			CustomColorManager.Instance.UnsubscribeFromChannel(channel, HandleChannelUpdated);
		}



        //
		// Internal methods
		//
        
		/// <summary>
		/// Updates all widgets that were specified in the editor to bear the new color
		/// </summary>
		private void SetColorOfAffectedWidgets(Color newColor)
		{
            for (int i = 0; i < affectedWidgets.Length; i++) {
                affectedWidgets[i].color = newColor;
			}
		}

		/// <summary>
		/// On a channel update message from CustomColorManager, gets called. This function should set up a coroutine
		/// to change the color over time 
		/// </summary>
		private IEnumerator GradientRoutine(float transitionTime, float secondsBetweenUpdates, Color fromColor, Color toColor)
		{
			for (float elapsed = 0f; secondsBetweenUpdates > 0f && elapsed < transitionTime; elapsed += secondsBetweenUpdates)
			{
				SetColorOfAffectedWidgets(Color.Lerp(fromColor, toColor, elapsed / transitionTime));
				yield return new WaitForSeconds(secondsBetweenUpdates);
			}
			SetColorOfAffectedWidgets(toColor);
		}

		private void HandleChannelUpdated(string channel, Color newColor)
		{
			StartCoroutine(GradientRoutine(transitionTimeSeconds, secondsBetweenTransitionUpdates, affectedWidgets[0].color, newColor));
		}
	}

	
	public partial class CustomColorManager : Singleton<CustomColorManager> 
	{
		public const string Channel = "CustomColor";

		public delegate void ColorUpdated(string channel, Color newColor);

		private System.Collections.Generic.Dictionary<string, ColorUpdated> listeners = new System.Collections.Generic.Dictionary<string, ColorUpdated>();

		private System.Collections.Generic.Dictionary<string, Color> colors = new System.Collections.Generic.Dictionary<string, Color>();
        
		public void SubscribeToChannel(string channel, ColorUpdated eventDelegate)
		{
			ColorUpdated current;
			listeners.TryGetValue(channel, out current);
			listeners[channel] = current + eventDelegate;
		}

		public void UnsubscribeFromChannel(string channel, ColorUpdated eventDelegate)
		{
			ColorUpdated current;
			if (listeners.TryGetValue(channel, out current))
			{
				listeners[channel] = current - eventDelegate;
			}
		}

		public void SetChannelColor(string channel, Color newColor)
		{
			colors[channel] = newColor;
			ColorUpdated current;
			if (listeners.TryGetValue(channel, out current) && current != null)
			{
				current(channel, newColor);
			}
		}

		public Color GetChannelColor(string channel)
		{
			Color color;
			return colors.TryGetValue(channel, out color) ? color : Color.white;
		}
	}
}
