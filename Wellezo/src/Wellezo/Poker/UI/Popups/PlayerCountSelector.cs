/*
 * A Behavior with a slider, a count label and a list of valid player counts. It has a current
 * index with a private setter and a public PlayerCountChanged delegate.
 */
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Popups
{
	public class PlayerCountSelector : Behavior
	{
		public delegate void PlayerCountChangedHandler(int newCount);

		public UISlider countSlider;

		public UILabel countLabel;

		[HideInInspector]
		public int defaultIndex;

		/// <summary>
		/// A plain delegate field rather than an event, so any holder of this component can invoke
		/// or replace it.
		/// </summary>
		public PlayerCountChangedHandler PlayerCountChanged;

		private List<int> validPlayerCounts;

		private int playerCountIndex;

		public PlayerCountSelector()
			: base()
		{
		}

		public int currentPlayerCountIndex
		{
			get
			{
				return playerCountIndex;
			}
			private set
			{
				playerCountIndex = value;
			}
		}

		private void Start()
		{
		}

		public void SetValidPlayerCounts(List<int> validPlayerCounts)
		{
		}

		public void SetPlayerCount(int newCount)
		{
		}

		private void SetSliderValue(int index)
		{
		}

		private void UpdateUI()
		{
		}
	}
}
