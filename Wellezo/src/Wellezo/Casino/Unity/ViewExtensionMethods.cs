using UnityEngine;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// What the views call on their FSMs and labels.
	/// </summary>
	public static class ViewExtensionMethods
	{
		/// <summary>
		/// Sends the event to the FSM, where there is one.
		/// </summary>
		public static void SendEventSafe(this PlayMakerFSM fsm, string eventName)
		{
			if (fsm != null)
			{
				fsm.SendEvent(eventName);
			}
		}

		/// <summary>
		/// Shows the text of the asset at the path in the label; the label is left as it is while there is no such
		/// asset.
		/// </summary>
		public static void ReplaceTokensFromAssetBundle(this UILabel label, string assetPath)
		{
			TextAsset asset = Resources.Load(assetPath) as TextAsset;
			if (asset != null)
			{
				label.text = asset.text;
			}
		}
	}
}
