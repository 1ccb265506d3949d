/*
 * Static helpers for timed callbacks, copying transforms and fading widgets. InvokeOnNextFrame and
 * InvokeAfterDelay queue a TimerProcess tagged with a requester, and CancelInvokeByRequester
 * removes the timers by that tag. The fade methods compute a new alpha from a base color and apply
 * it, and FadeAllChildren runs one of them over a whole widget hierarchy.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Casino.Utility
{
	public partial class CasinoUtility
	{
		// Constants
		private const string HTMLDecodeRegExPattern = @"(&#?[0-9a-zA-Z]{2,5};)";
		/// <summary>
		/// The pattern above captures a whole entity such as &amp;amp; or &amp;#38;, while this one
		/// captures only the part between &amp; and ;, such as amp or #38.
		/// </summary>
		private const string HTMLDecodeRegExSubPattern = @"&(#?[0-9a-zA-Z]{2,5});";
		/// <summary>
		/// Inclusive code ranges: 0 to 31 are the control characters, and 127 to 159 are DEL and
		/// the C1 controls.
		/// </summary>
		private const int ASCIIValueLowerBound = 0;
		private const int ASCIIValueUpperBound = 255;
		private const int ASCIIInvisibleCharacterValueLowerBound = 0;
		private const int ASCIIInvisibleCharacterValueUpperBound = 31;
		private const int ASCIIUndefinedCharacterValueLowerBound = 127;
		private const int ASCIIUndefinedCharacterValueUpperBound = 159;
		private const string HTMLLessThan = "lt";
		private const string HTMLGreaterThan = "gt";
		private const string HTMLQuoteThan = "quot";
		private const string HTMLAndThan = "amp";

		#region Sign Key Cache

		private static string cachedSecret = null;

		public static void InvokeOnNextFrame(object requester, InvocationHandler handler)
		{
			// The delay is the last frame's length, for example about 0.016 s at 60 fps, converted
			// to milliseconds by CalculateMillisecondsFromSeconds.
			TimerProcess timer = new TimerProcess(CalculateMillisecondsFromSeconds(Time.deltaTime), requester);
			
			timer.onSuccess += delegate(ProcessEvent evt)
			{
				handler();
			};
			
			ProcessChainQueue.Enqueue(timer);
		}
		
		public static void InvokeAfterDelay(object requester, long delayMs, InvocationHandler handler)
		{
			// The delay is cast to int, so it has to fit within int's range of milliseconds.
			TimerProcess timer = new TimerProcess((int)delayMs, requester);
			
			timer.onSuccess += delegate(ProcessEvent evt)
			{
				handler();
			};
			
			ProcessChainQueue.Enqueue(timer);
		}
		
		public static void CancelInvokeByRequester(object requester)
		{
			ProcessChainQueue.Remove(requester);	// Removes timers
		}

		#endregion
		#region Transform Utilities

		public static void CopyTransform(GameObject original, GameObject copy, bool copyName)
		{
			if (copyName)
			{
				copy.name = original.name;
			}

			// The parent is set first, and the world position and rotation are then copied; local
			// scale is copied as is, and the copy is then moved 0.01 along its own z axis.
			copy.transform.parent = original.transform.parent;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.Translate(0.0f, 0.0f, 0.01f);
		}
		#endregion
		#region Widget Utilities

		public static void RelativeFade(UIWidget target, float fadeAmount)
		{
			RelativeFade(target, target.color, fadeAmount);
		}

		public static void RelativeFade(UIWidget target, Color originalColor, float fadeAmount)
		{
			// The change is clamped to -1 through 1 and the alpha floored at 0 but not capped at
			// 1; for example, alpha 0.3 gives 0 with -0.5 and 0.8 with 0.5.
			fadeAmount = Mathf.Clamp(fadeAmount, -1f, 1f);
			float newAlpha = originalColor.a + fadeAmount;

			if (newAlpha < 0f)
			{
				newAlpha = 0f;
			}

			target.color = new Color(originalColor.r, originalColor.g, originalColor.b, newAlpha);
		}

		public static void AdditiveFade(UIWidget target, float fadeAmount)
		{
			AdditiveFade(target, target.color, fadeAmount);
		}

		public static void AdditiveFade(UIWidget target, Color originalColor, float fadeAmount)
		{
			// Negative amounts become 0 and the result is capped at 1; for example, 0.7 plus 0.5
			// gives 1.
			fadeAmount = Mathf.Clamp(fadeAmount, 0f, 1f);

			float newAlpha = originalColor.a + fadeAmount;

			if (newAlpha > 1f)
			{
				newAlpha = 1f;
			}

			target.color = new Color(originalColor.r, originalColor.g, originalColor.b, newAlpha);
		}

		public static void FadeAllChildren(GameObject targetObj, float fadeAmount, bool isAdditive)
		{
			// Inactive widgets are included. Each fade starts from the widget's current color, so
			// repeated calls add up.
			foreach (UIWidget item in targetObj.GetComponentsInChildren<UIWidget>(true))
			{
				if (isAdditive)
				{
					AdditiveFade(item.GetComponent<UIWidget>(), fadeAmount);
				}
				else
				{
					RelativeFade(item.GetComponent<UIWidget>(), fadeAmount);
				}
			}
		}
		#endregion
		#region Members

		private static MD5 Md5;
		private static string TimeCode;
		private static Dictionary<string, int> countryMap;
		#endregion
	}
}
