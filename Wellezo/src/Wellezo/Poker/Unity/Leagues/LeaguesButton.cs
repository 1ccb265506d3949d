/*
 * Two behaviours for leagues in the lobby and settings. LeaguesButton moves its display into the
 * lobby grid and stays hidden until the leagues feature reports a status that allows play. It
 * keeps a rank change label and effect roots current from status and bucket events, and serves a
 * navigation destination that opens either the end of season popup or the leaderboard.
 * LeaguesOptInOut turns a toggle change into a notification popup whose buttons decide whether the
 * new participation choice is sent to the feature and kept, or reverted.
 */
using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Framework.Lib.Tracking;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Casino;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Navigation;
using PrefabManager = Wellezo.Casino.Unity.UnityPrefabLoader;

namespace Wellezo.Poker.Unity.Leagues
{
  public class LeaguesButton : Behavior
  {
    public const string CreateLeagueboardDestination = "LeaguesCreateLeagueboard";
    public const string LeagueboardPrefabName = "LeagueboardContainer";
    public const string EndOfSeasonPopupName = "LeaguesEOSContainer";
    /// <summary>
    /// Set to 1 in PlayerPrefs each time the button is shown; nothing here clears it.
    /// </summary>
    public const string HaveShownButtonStorageKey = "leagues.haveShownButton";
    private const string DisplayRootGameobject = "01Leagues";
    private const string ParentUiGridGameObject = "BottomLeftGrid";

    public GameObject displayRoot;
    public GameObject endOfWeekEffectsRoot;
    public GameObject endOfSeasonEffectsRoot;
    public UILabel rankChangeLabel;
    private GameObject activeLeaguesboard;
    public UIGrid parentGrid;

    private LeaguesFeature leaguesFeature;

    private void Start()
    {
      // The display is parented into the grid before it is hidden, so the grid repositions with it
      // already in place.
      SetUpGridElements();
      SetActive(false);

      // The destination is registered before the feature loads; OnCreateLeagueboard handles a null
      // feature by opening the leaderboard.
      Service.Get<INavigationController>().AddDestination(CreateLeagueboardDestination, OnCreateLeagueboard);
      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);
    }

    private void OnDestroy()
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);

      // The navigation service may already be gone during teardown, hence the check before
      // removing the destination.
      if (Service.IsSet<INavigationController>())
      {
        Service.Get<INavigationController>().RemoveDestination(CreateLeagueboardDestination, OnCreateLeagueboard);
      }

      if (null != leaguesFeature)
      {
        leaguesFeature.UserStatusChanged -= OnUserStatusChanged;
        leaguesFeature.BucketLeaderboardChanged -= BucketLeaderboardChanged;
      }
    }

    /// <summary>
    /// Follows the user's leagues status and bucket once the feature is loaded; without leagues the button stays hidden.
    /// </summary>
    private void LeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);

      leaguesFeature = genericFeature as LeaguesFeature;

      if (null != leaguesFeature)
      {
        leaguesFeature.UserStatusChanged += OnUserStatusChanged;
        leaguesFeature.BucketLeaderboardChanged += BucketLeaderboardChanged;

        // Applies the current status now instead of waiting for the next change event.
        OnUserStatusChanged(leaguesFeature.LeagueUserStatus);
      }
    }

    /// <summary>
    /// The user's rank change in the bucket: "+n" up, "-n" down, nothing when unchanged.
    /// </summary>
    private void BucketLeaderboardChanged()
    {
      if (null != rankChangeLabel)
      {
        int delta = leaguesFeature.bucketRankDelta;
        // A delta of 3 gives +3, -2 gives -2, and 0 clears the label.
        rankChangeLabel.text = delta > 0 ? "+" + delta : delta < 0 ? delta.ToString() : string.Empty;
      }

      UpdateEffects();
    }

    /// <summary>
    /// The button shows while the user can take part in leagues this season (placed, to be placed, opted out, or in
    /// the postseason).
    /// </summary>
    private void OnUserStatusChanged(LeaguesFeature.UserStatus newStatus)
    {
      switch (newStatus)
      {
        case LeaguesFeature.UserStatus.IsNewUser:
        case LeaguesFeature.UserStatus.CalculatingUserTier:
        case LeaguesFeature.UserStatus.NeedToPlayAHand:
        case LeaguesFeature.UserStatus.InPostseason:
        case LeaguesFeature.UserStatus.UserOptedOut:
        case LeaguesFeature.UserStatus.PlacedInTier:
        case LeaguesFeature.UserStatus.NewSeasonVet:
        case LeaguesFeature.UserStatus.NewSeasonRookie:
          SetActive(true);
          UpdateEffects();
          break;
        // Any other status hides the display and leaves the effect roots as they are.
        default:
          SetActive(false);
          break;
      }
    }

    /// <summary>
    /// The lobby's leagues destination: the season's result while it is still to show, else the leaderboard.
    /// </summary>
    private void OnCreateLeagueboard(string destination, object data)
    {
      // Unity's overloaded null comparison treats a destroyed board as null, so the destination
      // opens again once the earlier board is destroyed; while it exists, repeat requests are
      // ignored.
      if (null != activeLeaguesboard)
      {
        return;
      }

      // The end of season popup opens only in the postseason and only while this season's
      // performance has not been viewed; a null feature always opens the leaderboard.
      bool showEndOfSeason = null != leaguesFeature && leaguesFeature.LeagueUserStatus == LeaguesFeature.UserStatus.InPostseason && leaguesFeature.seasonPerformanceId != leaguesFeature.lastViewedSeasonPerformanceId;

      DisableEffects();
      ApplicationMonoBehaviour.popupController.Show(showEndOfSeason ? EndOfSeasonPopupName : LeagueboardPrefabName, new PopupConfig(), OnLeaguesboardLoaded);
    }

    /// <summary>
    /// The end of interval effect plays while a new interval is to show, the end of season one while the season's
    /// result is.
    /// </summary>
    private void UpdateEffects()
    {
      if (null == leaguesFeature)
      {
        return;
      }

      if (null != endOfWeekEffectsRoot)
      {
        endOfWeekEffectsRoot.SetActive(leaguesFeature.LeaguesNewIntervalManager.ReceivedNewIntervalSignal);
      }

      if (null != endOfSeasonEffectsRoot)
      {
        // Same test as in OnCreateLeagueboard, so the end of season effect plays exactly when the
        // navigation would open the end of season popup.
        endOfSeasonEffectsRoot.SetActive(leaguesFeature.LeagueUserStatus == LeaguesFeature.UserStatus.InPostseason && leaguesFeature.seasonPerformanceId != leaguesFeature.lastViewedSeasonPerformanceId);
      }
    }

    private void DisableEffects()
    {
      if (null != endOfWeekEffectsRoot)
      {
        endOfWeekEffectsRoot.SetActive(false);
      }

      if (null != endOfSeasonEffectsRoot)
      {
        endOfSeasonEffectsRoot.SetActive(false);
      }
    }

    /// <summary>
    /// Puts the button's display in the lobby's bottom left grid, where it sorts by its name.
    /// </summary>
    private void SetUpGridElements()
    {
      if (null == parentGrid)
      {
        // Falls back to a scene search by name when no grid is assigned in the inspector; if none
        // is found, the display stays where it is.
        GameObject gridObject = GameObject.Find(ParentUiGridGameObject);
        parentGrid = null == gridObject ? null : gridObject.GetComponent<UIGrid>();
      }

      if (null != displayRoot && null != parentGrid)
      {
        displayRoot.name = DisplayRootGameobject;
        displayRoot.transform.parent = parentGrid.transform;
      }
    }

    private void SetActive(bool show)
    {
      if (null != displayRoot)
      {
        displayRoot.SetActive(show);
      }

      if (null != parentGrid)
      {
        parentGrid.Reposition();
      }

      if (show)
      {
        PlayerPrefs.SetInt(HaveShownButtonStorageKey, 1);
      }
    }

    private void OnLeaguesboardLoaded(GameObject leaguesboard)
    {
      activeLeaguesboard = leaguesboard;
    }
  }

  [RequireComponent(typeof(UIToggle))]
  public class LeaguesOptInOut : Behavior
  {
    public UIToggle toggle;

    private bool resettingToggleState;

    private GameObject notificationPopup;

    /// <summary>
    /// Listeners set up beforehand are cleared; OnToggleChange is added when the feature loads.
    /// </summary>
    public void Awake()
    {
      toggle.permanent = false;
      toggle.onChange.Clear();
    }

    public void Start()
    {
      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, OnFeatureInitialized);
    }

    public void OnDestroy()
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnFeatureInitialized);
    }
    private void OnFeatureInitialized(Feature feature, string name, bool successful)
    {
      // The toggle's current value is applied before the listener is added, so this first sync
      // opens no popup.
      UpdateOptInOut();

      toggle.onChange.Add(new EventDelegate(OnToggleChange));
    }

    private void OnToggleChange()
    {
      // Flips made by ResetToggleChange are ignored, so they do not open another popup.
      if (false == resettingToggleState)
      {
        GameObject notificationPrefab = PrefabManager.CreateAndCachePrefab("Leagues_Notifications_LTP");

        OnNotificationPopupLoaded(notificationPrefab);
      }
    }

    private void OnNotificationPopupLoaded(GameObject popupObj)
    {
      notificationPopup = popupObj;
      popupObj.transform.parent = Scene.Instance.Container.transform;
      popupObj.transform.localScale = Vector3.one;
      popupObj.transform.localPosition = Vector3.zero;

      GameObject notification = popupObj.transform.FindChild("Notification").gameObject;

      LeagueableToggleNotificationRenderer notificationRenderer = notification.GetComponent<LeagueableToggleNotificationRenderer>();
      // The disable and close buttons both revert the toggle; only the enable button keeps the
      // change and sends it.
      notificationRenderer.disableButtonHandler = CloseButtonClicked;
      notificationRenderer.enableButtonHandler = ConfirmationButtonClicked;
      notificationRenderer.cancelButtonHandler = CancelButtonClicked;
      notificationRenderer.closeButtonHandler = CloseButtonClicked;
      notificationRenderer.showEnableState = toggle.value;
    }

    private void CloseButtonClicked()
    {
      Destroy(notificationPopup);
      notificationPopup = null;

      ResetToggleChange();
    }

    /// <summary>
    /// The toggle is flipped twice, once here through ResetToggleChange and again in
    /// CloseButtonClicked, so it ends on the value the user chose, which UpdateOptInOut has already
    /// sent to the feature. Closing or cancelling flips it once, back to the previous value.
    /// </summary>
    private void ConfirmationButtonClicked()
    {
      UpdateOptInOut();

      ResetToggleChange();

      CloseButtonClicked();
    }

    private void CancelButtonClicked()
    {
      CloseButtonClicked();
    }

    private void UpdateOptInOut()
    {
      LeaguesFeature feature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;

      if (null != feature)
      {
        if (toggle.value)
        {
          feature.ToggleLeaguesParticipation(true);
        }
        else
        {
          feature.ToggleLeaguesParticipation(false);
        }
      }
    }

    private void ResetToggleChange()
    {
      // The flag brackets the flip because the toggle raises onChange while the value is being
      // set, which would otherwise reach OnToggleChange.
      resettingToggleState = true;

      toggle.value = !toggle.value;

      resettingToggleState = false;
    }

    public void TrackLeaguesOptOutStat(string kingdom, string phylum)
    {
      // Logs the opt-out click with the given kingdom and phylum under the SettingsLeaguesOptOut
      // genus.
      StatsManager.Instance.LogCount(StatsConfigUnity.LeaguesBoard, kingdom, string.Empty, phylum, string.Empty, StatsConfigUnity.ClickFamily, StatsConfigUnity.SettingsLeaguesOptOut, null);
    }
  }
}
