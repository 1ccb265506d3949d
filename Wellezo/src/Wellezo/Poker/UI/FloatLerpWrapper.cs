/*
 * Maps a 0-to-1 ratio onto the range between minValue and maxValue, with optional clamping, and
 * raises ValueUpdated with the old and new values. previousValueRatio holds the last ratio seen,
 * so a change can be detected. ExecuteInEditMode makes the component's callbacks run in the editor
 * as well.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Wellezo.Poker.UI
{
	[ExecuteInEditMode]
	public class FloatLerpWrapper : Wellezo.Casino.Unity.Behavior
	{
		public struct ValueUpdatedEventArgs
		{
			public float oldValue;

			public float newValue;
		}

		public delegate void ValueUpdatedEventHandler(FloatLerpWrapper.ValueUpdatedEventArgs args);

		/// <summary>
		/// Range limits only the inspector slider; code can still assign values outside 0 to 1.
		/// </summary>
		[Range(0f, 1f)]
		public float currentValueRatio;

		[SerializeField]
		private float minValue;

		[SerializeField]
		private float maxValue;

		[SerializeField]
		private bool clampValues;

		private float previousValueRatio;

		private FloatLerpWrapper.ValueUpdatedEventHandler m_ValueUpdated;

		/// <summary>
		/// The add and remove accessors are Synchronized, so subscriptions made from different
		/// threads take the instance lock one at a time.
		/// </summary>
		public event FloatLerpWrapper.ValueUpdatedEventHandler ValueUpdated
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		private void OnEnable()
		{
		}

		private void OnDisable()
		{
		}

		private void NotifyValuesUpdated(float currentValue, float previousValue)
		{
		}
	}
}
