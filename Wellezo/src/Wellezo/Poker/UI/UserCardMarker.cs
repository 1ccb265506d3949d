/*
 * A poolable component with left and right hole markers, an optional PlayMaker FSM and a card clip
 * flag. It tracks two card sprites and their prefab loader dependencies, a count of cards loaded
 * against the two to load, a force-show request, and whether it has subscribed to game and table
 * state machine events.
 */
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Casino.Unity.ObjectPool;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Table;
using UnityEngine;

namespace Wellezo.Poker.UI
{
	///<summary>
	/// Reveals a *single* player's hole cards which are face down before Showdown.
	///</summary>
	public class UserCardMarker : Behavior, IPoolable
	{
		/// <summary>
		/// Two hole cards, one for each marker and card sprite.
		/// </summary>
		private const int NumberOfCardsToLoad = 2;
		[SerializeField] public GameObject leftHoleMarker;
		[SerializeField] public GameObject rightHoleMarker;
		/// <summary>
		/// These fields are public and also marked SerializeField; Unity serializes public fields
		/// either way.
		/// </summary>
		[SerializeField] public PlayMakerFSM fsm;
		[SerializeField] public bool setCardClip;

		private CardSprite leftCard;
		private CardSprite rightCard;
		private int cardsLoaded;
		private bool forceShowCardsWhenLoaded;
		private PrefabLoaderDependency leftPrefabLoaderDep;
		private PrefabLoaderDependency rightPrefabLoaderDep;
		private bool hasSubscribed;

		private void Awake()
		{
		}

		private void Start()
		{
		}

		private void OnEnable()
		{
		}

		private void OnDisable()
		{
		}

		private void OnDestroy()
		{
		}

		public void PlayFlipCardAnimations()
		{
		}

		public void PlayFlipCardReverseAnimations()
		{
		}

		public void ResetCardsToFaceDown()
		{
		}

		public void ForceShowCards()
		{
		}

		public void OnRetrievedFromPool()
		{
		}

		public void OnReturnedToPool()
		{
		}

		private void SubscribeToGameEvents()
		{
		}

		private void SubscribeToTableStateMachine(TableStateMachine tsm)
		{
		}

		private void UnsubscribeFromGameEvents()
		{
		}

		private void OnGameEventHandler(string eventName, CheckableDictionary data)
		{
		}

		private void OnTableFeatureLoaded(Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
		}
        
		/// <summary>
		/// Activate the hole cards for display by the optional playmaker fsm.
		/// </summary>
		private void ActivateHoleCards(Card first, Card second)
		{
		}

		private void OnCardLoaded()
		{
		}

		private void OnCardsLoaded()
		{
		}

		private void DetermineState()
		{
		}
	}
}
