/*
 * Fills a grid with one card per casino room. Start logs the session in, and the login callback
 * requests the room list. Each room's theme picks a card prefab, which is loaded and then cached
 * by theme. Every loaded card is placed in the grid with the room's theme and id, and the grid is
 * repositioned after each one. OnDestroy drops the cache and the login subscription, so loads that
 * finish later do nothing.
 */
using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.ObjectPool;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Poker.Slots.Common.Smartfox;
using Wellezo.Core.Util;



namespace Wellezo.Poker.Slots.Common.UI
{
	public class SlotMachineSelector : Behavior
	{
		public GameObject gridObject;
		protected SlotsSession slotsSession;
		
		private delegate void CardPrefabLoadHandler(GameObject cardPrefab);
		
		private Dictionary<string, GameObject> cardPrefabs;
		private View view;
		
		public void Awake()
		{
			view = GetComponent<View>();
		}
		
		public void Start()
		{
			slotsSession = SlotsSession.Instance;
			slotsSession.casinoLoginSuccess += OnCasinoLogin;
			slotsSession.LogIn();
		}
		
		public void OnDestroy()
		{
			cardPrefabs = null;
			if (slotsSession != null)
			{
				slotsSession.casinoLoginSuccess -= OnCasinoLogin;
			}
		}

		protected void OnCasinoLogin()
		{
			slotsSession.GetRoomListAsync(OnGetRoomListSuccess, () => S3Debug.LogWarning("GetRoomListAsync Failed"));

			Log.Verbose("SlotsMachinesManager.Initialized");
		}

		private void LoadPrefabForTheme(string theme, CardPrefabLoadHandler onCardPrefabLoadComplete)
		{
			// A cache hit answers at once. Otherwise the path is built from the theme: theme Gems
			// loads Scripts/Slots/Common/UI/Prefabs/GemsSlotMachineCard.prefab.
			if (cardPrefabs != null && cardPrefabs.ContainsKey(theme) && onCardPrefabLoadComplete != null)
			{
				onCardPrefabLoadComplete(cardPrefabs[theme]);
			}
			else
			{
				if (cardPrefabs == null)
				{
					cardPrefabs = new Dictionary<string, GameObject>();
				}
			
				string cardPrefabPath = "Scripts/Slots/Common/UI/Prefabs/" + theme + 
										"SlotMachineCard.prefab";
			
				World.PrefabManager.LoadAsset(cardPrefabPath, delegate(string name, Object asset)
				{
					// Null here means the selector was destroyed while loading, so the result is
					// dropped.
					if (cardPrefabs == null)
					{
						return;
					}
					GameObject loadedPrefab = (GameObject)asset;
					// Two rooms with the same theme in one list each start a load, because the
					// cache fills only when a load returns; the later load overwrites the entry.
					cardPrefabs[theme] = loadedPrefab;
				
					if (onCardPrefabLoadComplete != null)
					{
						onCardPrefabLoadComplete(cardPrefabs[theme]);
					}
				});
			}
		}
		
		protected void OnGetRoomListSuccess(List<CasinoRoom> rooms)
		{
			UIGrid grid = gridObject.GetComponent<UIGrid>();

			foreach (CasinoRoom room in rooms)
			{
				string theme = room.theme;
				
				LoadPrefabForTheme(
					theme,
					delegate(GameObject cardPrefab) 
					{
						GameObject instantiatedCard = (GameObject)Instantiate(cardPrefab);
						instantiatedCard.transform.parent = grid.transform;
						instantiatedCard.transform.localScale = Vector3.one;
						
						SlotMachineSelectorCard theCard = instantiatedCard.GetComponent<SlotMachineSelectorCard>();
						theCard.cardName = room.theme;
						theCard.roomId = room.id;
						
						grid.Reposition();
					}
				);
			}
		}
	}
}
