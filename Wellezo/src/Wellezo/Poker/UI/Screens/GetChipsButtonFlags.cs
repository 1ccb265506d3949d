/*
 * A component that requires a BoxCollider on its object and exposes a single UIWidget reference,
 * baseUiWidget.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.DailyDrip;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI.Popups;
using UnityEngine;
using Wellezo.Poker.Features;

namespace Wellezo.Poker.UI.Screens
{
	[RequireComponent(typeof(BoxCollider))]
	public class GetChipsButtonFlags : Behavior
	{
		public UIWidget baseUiWidget;

		private void Start ()
		{
		}
	}
}
