/*
 * A behavior that requires a UICamera on its object and holds a reference to it in myCamera.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	[RequireComponent(typeof(UICamera))]
	public class LoadingScreenCamera : Behavior
	{
		private UICamera myCamera;

		public void Awake()
		{
		}

		public void Update()
		{
		}

		public void OnDisable()
		{
		}
	}
}
