/*
 * Holds the arrow transforms, the delays before the first arrow and between arrows in seconds, and
 * a list recording for each lobby card whether it is enabled and its x position.
 */
using System.Collections.Generic;
using Wellezo.Casino.Unity;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	public class FtueArrowDisplayer : Behavior
	{
		public Transform[] arrows;

		public float delayBeforeFirstArrowSeconds;
		public float delayBetweenArrowsSeconds;

		private List<LobbyCard> lobbyCards = null;

		private void Awake()
		{
		}
		
		public void SetSmartLobbyContainer(Casino.SmartLobby.FillSmartLobbyScript cardContainer)
		{
		}

		private void SetupSmartLobbyCard(Transform cardTransform, bool isEnabled)
		{
		}


		private class LobbyCard
		{
			public bool isEnabled;
			public float xPositionOfCard;
		}
	}
}
