using System.Collections.Generic;
using UnityEngine;

namespace Wellezo.Zap.Platform
{
	/// <summary>
	/// A tween of a view that is not an NGUI one: named "view.listener", it plays the interactions added to it when
	/// their trigger comes (TriggerKey, when set, prefixes their values).
	/// </summary>
	public class NOTNGUITween : MonoBehaviour
	{
		public string Name;

		public string TriggerKey;

		public readonly List<Interaction> interactions = new List<Interaction>();

		public void AddInteraction(Interaction interaction)
		{
			interactions.Add(interaction);
		}
	}

	/// <summary>
	/// An event a tween plays, with its value (e.g. "UpdateButtonText" and the text).
	/// </summary>
	public class Interaction
	{
		public readonly string eventName;

		public readonly string value;

		public Interaction(string eventName, string value)
		{
			this.eventName = eventName;
			this.value = value;
		}
	}
}
