/*
 * Requests ads for four named slots (more-games list, lobby banner, interstitial and prestitial)
 * through the ZAP service and routes each to its display: a lobby banner popup, an MRAID popup or
 * a ZadeAdScreen overlay. Per-slot state lives in adCache, whose entry is created before the call
 * goes out, receives the Ad when it arrives, and is removed on error so that the next request
 * starts fresh. newAdSlotName marks the slot asked for last; an Ajax success refreshes that slot's
 * name from the server's levers, or, with nothing pending, asks for the lobby banner. Levers in
 * zadeFeatureData gate each kind of ad, and credits from the ad service are passed on to
 * AdNetworkFeature.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Zap;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino;
using Wellezo.Poker;
using Wellezo.Poker.FeatureFramework;
using Wellezo.Poker.Features.AdNetwork;
using Wellezo.Poker.Unity.Zade;

namespace Wellezo.Poker.Features.Zade
{
    [PokerFeature(Name)]
    public partial class ZadeAdManager : AjaxFeature, AdDelegate
    {
        /// <summary>
        /// Per-slot cache entry: the call that was sent, the callbacks to run on arrival, the Ad
        /// once received (null while the call is pending) and a texture.
        /// </summary>
        private class AdStorage
        {
            public Ad Ad;
            public ZAPSelectAdsCall Call;
            public Action<Ad, Texture2D> OnReceivedAdCallback;
            public Action<AdError> OnReceivedErrorCallback;
            public Texture2D Texture;
        }

        public const string Name = "ZadeAdManager";
        public const string Channel = "Zade";
        public const string LobbyBannerPrefabName = "ZadeLobbyBanner";
        public const string InterstitialPrefabName = "ZadeInterstitial";

        private const string ZadeResponseKey = "zadeLevers";

        public const string ZtrackCounterZadeFlow = "flow";
        public const string ZtrackKingdomZadeMarketingBanner = "marketing_banner";
        public const string ZtrackKingdomZadePopupDialog = "popup_dialog";
        public const string ZtrackKingdomZadeLobby = "lobby";
        public const string ZtrackPhylumZadeMenu = "menu";
        public const string ZtrackPhylumZadeLobby = "lobby";
        public const string ZtrackPhylumZadeInterstitial = "zade_interstitial";
        public const string ZtrackPhylumZadePrestitial = "zade_prestitial";
        public const string ZtrackClassZade = "zade";
        public const string ZtrackGenusView = "view";
        public const string ZtrackGenusClick = "click";
        public const string ZtrackGenusClose = "close";
        public const string ZtrackGenusFail = "fail";
        public const string ZtrackGenusTimeout = "timeout";

        /// <summary>
        /// Keyed by slot name; an entry with a null Ad means a request is still out, which
        /// RequestAd treats as nothing to do.
        /// </summary>
        private Dictionary<string, AdStorage> adCache;
        /// <summary>
        /// The slot of the latest request: set by each public request method and by a failed call,
        /// then read and cleared by HandleSuccess and OnReceivedError.
        /// </summary>
        private string newAdSlotName;
        private Dictionary<string, object> token;

        public ZadeFeatureData zadeFeatureData;

        /// <summary>
        /// Lobby banner whose countdown RefreshLobbyBanner resumes; it is assigned from outside
        /// this class.
        /// </summary>
        public ZadeLobbyBanner zadeLobbyBannerInstance;

        /// <summary>
        /// The lever data is read once here from the feature client data under "zade".
        /// </summary>
        public ZadeAdManager()
        {
            this.adCache = new Dictionary<string, AdStorage>();
            this.zadeFeatureData = new ZadeFeatureData(this.GetCategoryConfigFromFeatureClientData("zade"));
        }

        protected override AjaxRequest GetRequest()
        {
            return new ZadeAdManagerRequest();
        }

        /// <summary>
        /// The answer holds the ad slots' levers under "zadeLevers"; the answer itself is what HandleSuccess reads.
        /// </summary>
        protected override bool ValidateResponse(AjaxResponse response)
        {
            if (response.responseData == null || !(response.responseData.ContainsKey(ZadeResponseKey) && response.responseData[ZadeResponseKey] is Wellezo.Casino.Utility.CheckableDictionary))
            {
                return false;
            }
            // response.result, not responseData, becomes Data; HandleSuccess expects it to be a
            // Dictionary<string, object>.
            response.Data = response.result;
            return true;
        }

        /// <summary>
        /// A failed Ajax call still asks for the interstitial ad when its lever is on, before
        /// initialization ends unsuccessfully.
        /// </summary>
        protected override void HandleFailure(AjaxResponse response)
        {
            if (this.zadeFeatureData.interstitalAdLever)
            {
                this.RequestInterstitialAd();
            }
            this.FinishInitialization(false);
        }

        protected override void HandleSuccess(AjaxResponse response)
        {
            // Initialization is marked successful before the reply is used.
            this.FinishInitialization(true);
            // With a slot pending, only that slot's name is refreshed, and only if its lever is
            // on. For example, a pending "interstitialAdSlot" with the interstitial lever on takes
            // the server's value under that key, and keeps the current name when the key is
            // missing.
            if (this.newAdSlotName != null)
            {
                Dictionary<string, object> json = response.Data as Dictionary<string, object>;
                Wellezo.Casino.Utility.CheckableDictionary checkedData = new Wellezo.Casino.Utility.CheckableDictionary(json);
                // If "zadeLevers" is absent, the whole reply is used as the lever table.
                Wellezo.Casino.Utility.CheckableDictionary levers = new Wellezo.Casino.Utility.CheckableDictionary(checkedData.GetCheckedValue("zadeLevers", json));
                string oldAdSlotName = this.newAdSlotName;
                if (this.zadeFeatureData.moreGamesLever)
                {
                    switch (oldAdSlotName)
                    {
                        case "moreGamesListAdSlot":
                            this.zadeFeatureData.zadeMoreGamesListAdSlot = levers.GetCheckedValue(oldAdSlotName, this.zadeFeatureData.zadeMoreGamesListAdSlot);
                            break;
                        default:
                            break;
                    }
                }
                if (this.zadeFeatureData.lobbyBannerAdLever)
                {
                    switch (oldAdSlotName)
                    {
                        case "lobbyBannerAdSlot":
                            this.zadeFeatureData.zadeLobbyBannerImageAdSlot = levers.GetCheckedValue(oldAdSlotName, this.zadeFeatureData.zadeLobbyBannerImageAdSlot);
                            break;
                        default:
                            break;
                    }
                }
                if (this.zadeFeatureData.interstitalAdLever)
                {
                    switch (oldAdSlotName)
                    {
                        case "interstitialAdSlot":
                            this.zadeFeatureData.zadeInterstitialAdSlot = levers.GetCheckedValue(oldAdSlotName, this.zadeFeatureData.zadeInterstitialAdSlot);
                            break;
                        default:
                            break;
                    }
                }
                if (this.zadeFeatureData.prestitialAdLever)
                {
                    switch (oldAdSlotName)
                    {
                        case "prestitialAdSlot":
                            this.zadeFeatureData.zadePrestitialAdSlot = levers.GetCheckedValue(oldAdSlotName, this.zadeFeatureData.zadePrestitialAdSlot);
                            break;
                        default:
                            break;
                    }
                }
                // Clearing the pending slot and dropping its cache entry make the next request for
                // that slot go out again.
                this.newAdSlotName = null;
                this.RemoveAdSlotFromAdCache(oldAdSlotName);
                this.RefreshLobbyBanner();
                return;
            }
            // With nothing pending, a success leads to a lobby banner request.
            this.RequestLobbyBannerAd();
        }

        /// <summary>
        /// No callbacks are given, so an arriving more-games ad is only stored in the cache.
        /// </summary>
        public void RequestMoreGames()
        {
            this.newAdSlotName = "moreGamesListAdSlot";
            this.RequestAd("moreGamesListAdSlot", null, null);
        }

        public void RequestLobbyBannerAd()
        {
            this.newAdSlotName = "lobbyBannerAdSlot";
            this.RequestAd("lobbyBannerAdSlot", this.OnLobbyImageAdReceived, this.OnAdError);
        }

        /// <summary>
        /// Acts only with the interstitial lever on. A slot not yet cached is requested, and
        /// OnMRAIDAdReceived shows it on arrival; a cached slot that has its Ad shows the overlay
        /// at once and resumes the banner countdown; a cached slot still waiting does nothing.
        /// </summary>
        public void RequestInterstitialAd()
        {
            if (this.zadeFeatureData.interstitalAdLever)
            {
                this.newAdSlotName = "interstitialAdSlot";
                if (!this.adCache.ContainsKey("interstitialAdSlot"))
                {
                    this.RequestAd("interstitialAdSlot", this.OnMRAIDAdReceived, this.OnAdError);
                }
                else if (this.adCache["interstitialAdSlot"].Ad != null)
                {
                    ZadeAdScreen.CreateOverlay("interstitialAdSlot");
                    this.RefreshLobbyBanner();
                }
            }
        }

        /// <summary>
        /// Works like RequestInterstitialAd, except that a cached slot opens its overlay even while
        /// its Ad has not arrived, and the banner countdown is not resumed.
        /// </summary>
        public void RequestPrestitialAd()
        {
            if (this.zadeFeatureData.prestitialAdLever)
            {
                this.newAdSlotName = "prestitialAdSlot";
                if (!this.adCache.ContainsKey("prestitialAdSlot"))
                {
                    this.RequestAd("prestitialAdSlot", this.OnMRAIDAdReceived, this.OnAdError);
                }
                else
                {
                    ZadeAdScreen.CreateOverlay("prestitialAdSlot");
                }
            }
        }

        public void OpenAdRedirect(Ad ad)
        {
            if (ad != null)
            {
                ad.Redirect();
            }
        }

        /// <summary>
        /// Routes an arrived ad by its slot name: the lobby banner goes to OnLobbyImageAdReceived,
        /// interstitial and prestitial ads open an overlay with the ad, and more-games or unknown
        /// slots are left alone.
        /// </summary>
        public void OnMRAIDAdReceived(Ad ad, Texture2D texture)
        {
            Debug.Log("\n\n!!!!ZADE VIEW: AD COMING FROM MRAID!");
            string text = ad.AdSlot.Name;
            if (text != null)
            {
                switch (text)
                {
                    case "moreGamesListAdSlot":
                        break;
                    case "lobbyBannerAdSlot":
                        this.OnLobbyImageAdReceived(ad, texture);
                        break;
                    case "interstitialAdSlot":
                        ZadeAdScreen.CreateOverlay(ad.AdSlot.Name, ad);
                        break;
                    case "prestitialAdSlot":
                        ZadeAdScreen.CreateOverlay(ad.AdSlot.Name, ad);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// MRAID ads open through ZAP's MRAID popup, and other ads are shown as an image in a new
        /// lobby banner popup.
        /// </summary>
        private void OnLobbyImageAdReceived(Ad ad, Texture2D texture)
        {
            Debug.Log("\n\n!!!ZADE VIEW: ad available in callback is " + (ad != null));
            if (ad.IsMRAID)
            {
                ZAP.Instance.InitializeMRAIDPopup(ad);
            }
            else
            {
                this.CreateZadeLobbyBannerPopup(texture, ad);
            }
        }

        /// <summary>
        /// The current banner instance's countdown is resumed inside the popup callback, just
        /// before the new popup's banner receives the texture and ad.
        /// </summary>
        private void CreateZadeLobbyBannerPopup(Texture2D texture, Ad ad = null)
        {
            PopupFactory.Instance.CreatePopup("ZadeLobbyBanner", delegate(GameObject popup)
            {
                ZadeLobbyBanner component = popup.GetComponent<ZadeLobbyBanner>();
                this.RefreshLobbyBanner();
                component.UpdateAd(ref texture, ad);
            });
        }

        private void OnAdError(AdError error)
        {
        }

        /// <summary>
        /// A cached slot is not requested again. When its Ad is present, the MRAID screen is
        /// assigned on the next screen load; the handler variable is declared as null first so the
        /// lambda can refer to itself and unsubscribe after one run.
        /// </summary>
        private void RequestAd(string adSlotName, System.Action<Ad, Texture2D> onReceivedAdCallback, Action<AdError> onReceivedErrorCallback)
        {
            if (this.adCache.ContainsKey(adSlotName))
            {
                AdStorage cachedAdStorage = this.adCache[adSlotName];
                // A null Ad means the request for this slot is still pending, so nothing is done.
                if (cachedAdStorage.Ad == null)
                {
                    return;
                }
                ScreenManager.ScreenLoad onScreenLoadCallback = null;
                onScreenLoadCallback = delegate(string screenName)
                {
                    ZAP.Instance.AssignMRAIDAd(adSlotName, cachedAdStorage.Ad.LoadMRaidScreen());
                    ZadeAdScreen.CurrentScreen.SetScreen(screenName);
                    ScreenManager.Instance.OnScreenLoaded -= onScreenLoadCallback;
                };
                ScreenManager.Instance.OnScreenLoaded += onScreenLoadCallback;
            }
            else
            {
                // The entry is cached before the call is sent, so OnReceivedAd can find it by slot
                // name, and a second request for the slot in the meantime hits the pending case.
                AdStorage adStorage = new AdStorage();
                adStorage.OnReceivedAdCallback = onReceivedAdCallback;
                adStorage.OnReceivedErrorCallback = onReceivedErrorCallback;
                this.adCache[adSlotName] = adStorage;
                this.SendSelectedAdCall(adSlotName, adStorage);
            }
        }

        /// <summary>
        /// Sends one ZAP select-ads call for the slot, carrying the shared token.
        /// </summary>
        private void SendSelectedAdCall(string adSlotName, AdStorage adStorage)
        {
            ZAPSelectAdsCall call = new ZAPSelectAdsCall(new List<InventoryToken>
            {
                new InventoryToken(adSlotName, this.token)
            });
            call.OnReceive = this.OnReceivedAd;
            // The failing slot is written into newAdSlotName first, so OnReceivedError clears this
            // slot's cache entry even when another slot has been requested since.
            call.OnError = delegate(AdError error)
            {
                this.newAdSlotName = adSlotName;
                this.OnReceivedError(error);
            };
            adStorage.Call = call;
            ZAP.Instance.RequestAd(adSlotName, call);
        }

        /// <summary>
        /// Stores the ad in its slot's entry and runs that entry's callback with the entry's
        /// texture; an ad whose slot is no longer cached is dropped.
        /// </summary>
        private void OnReceivedAd(Ad ad)
        {
            Debug.Log("\n\n!!!ZADE VIEW: onReceivedAdCallback Tag for ad in callback is " + ad.AdTag);
            AdStorage adStorage;
            if (this.adCache.TryGetValue(ad.AdSlot.Name, out adStorage))
            {
                adStorage.Ad = ad;
                if (adStorage.OnReceivedAdCallback != null)
                {
                    adStorage.OnReceivedAdCallback(ad, adStorage.Texture);
                }
            }
        }

        /// <summary>
        /// Drops the failed slot from the cache so it can be requested again, and for the
        /// more-games slot still opens the MoreGames popup. The pending slot is cleared in every
        /// case, including when none was set.
        /// </summary>
        private void OnReceivedError(AdError error)
        {
            Debug.Log("\n\n!!!ZADE VIEW: ZADE onReceivedError Callback: errorCode =" + error.ErrorMessage + " ZADE request failed, most probably a network error -- will try again later");
            string text = this.newAdSlotName;
            if (text != null)
            {
                this.RemoveAdSlotFromAdCache(text);
                Debug.Log("\n\n!!!NEW ZADE onReceivedError Callback: key = " + text + " value = " + error);
                if (text == "moreGamesListAdSlot")
                {
                    Debug.Log("\n\n!!!ZADE VIEW: ZADE onReceivedError Callback: one probable cause is no networking, also the call/signal is written to disk and will retry once network is back");
                    PopupFactory.Instance.CreatePopup("MoreGames", delegate(GameObject popup)
                    {
                        Debug.Log("ZADE : error");
                    });
                }
            }
            this.newAdSlotName = null;
        }

        /// <summary>
        /// Expects a cached more-games entry, since the dictionary indexer throws
        /// KeyNotFoundException without one. An existing texture is destroyed with DestroyImmediate
        /// with allowDestroyingAssets set to true.
        /// </summary>
        private void OnImageLoaded(string assetPath, object asset)
        {
            AdStorage adStorage = this.adCache["moreGamesListAdSlot"];
            if (adStorage.Texture != null)
            {
                UnityEngine.Object.DestroyImmediate(adStorage.Texture, true);
            }
        }

        private void RemoveAdSlotFromAdCache(string adSlotName)
        {
            this.adCache.Remove(adSlotName);
        }

        public void onDisplayed(Ad ad)
        {
        }

        public void onDismissed(Ad ad)
        {
        }

        public void onFailedToDisplay(Ad ad)
        {
        }

        /// <summary>
        /// The ad service credits a watched ad: the credit goes to the back end as the rewarded video's reward request.
        /// </summary>
        public void credit(Ad ad, AdCredit credit)
        {
            // AdNetworkFeature is requested through the feature registry, and the credit is passed
            // on only when that feature loads, with the ad's slot name and the credit amount.
            CasinoApp.Instance.features.Request(AdNetworkFeature.Name, delegate(Feature feature, string name, bool successful)
            {
                if (successful)
                {
                    ((AdNetworkFeature)feature).OnAdNetworkV4VCResult(true, ad.AdSlot.Name, credit.Amount);
                }
            });
        }

        /// <summary>
        /// Resumes the banner countdown only when the lobby banner lever is on and a banner
        /// instance has been assigned.
        /// </summary>
        private void RefreshLobbyBanner()
        {
            if (this.zadeFeatureData.lobbyBannerAdLever)
            {
                if (this.zadeLobbyBannerInstance != null)
                {
                    this.zadeLobbyBannerInstance.resumeCountdown();
                }
            }
        }
    }
}
