/*
 * Shows the leagues popup: it waits for the leagues feature, then swaps in the child view prefab
 * that matches the player's league status and keeps a rank label up to date. Start asks for the
 * feature with a one-shot callback. That callback hides the spinner, loads the first view and
 * label, and subscribes to status and score events. OnDestroy removes those subscriptions and
 * closes the DataMonitor view that Start opened. Views pass through OnViewLoaded, which parents
 * them under viewRoot, destroys the one they replace and hands each BaseLeaguesView this popup
 * before initializing it.
 */
using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Poker.Navigation;
using Wellezo.Poker.Unity.Leagues.EndOfSeason;
using Wellezo.Poker.Unity.Leagues.Ftue;
using LocalizationManager = Wellezo.Casino.Localization.LocalizationService;
using Wellezo.Casino;
using PrefabManager = Wellezo.Casino.Unity.UnityPrefabLoader;

namespace Wellezo.Poker.Unity.Leagues
{
  public class LeaguesContainerPopup : Popup
  {
    /// <summary>
    /// Pairs a league user status with the name of the view prefab to load for it; the pairs are
    /// filled in the inspector through views.
    /// </summary>
    [System.Serializable]
    public class LeagueUserStatusToView
    {
      public LeaguesFeature.UserStatus userStatus;
      public string prefabName;
    }

    public const string RewardsPopupDestination = "LeaguesRewardsInformation";
    public const string RewardsPopupName = "Rewards_Sweeps";

    public string startOfNewIntervalView;
    /// <summary>
    /// OnNewLeagueUserStatus searches this in order, so the first entry for a status wins and a
    /// status with no entry loads nothing.
    /// </summary>
    public LeagueUserStatusToView[] views;
    public Transform viewRoot;
    public GameObject loadingSpinnerRoot;
    public UILabel leaguePointsLabel;
    public GameObject leagueRewardsRoot;

    // The over all view that we are currently in.
    private string currentViewPrefabName;

    // The current page.
    private GameObject currentView;

    public override void Start()
    {
      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);

      DataMonitor.Instance.OpenView(LeaguesFeature.PrefabName);
    }

    /// <summary>
    /// Detaches the handlers LeaguesFeatureInitialized may have added; if the feature lookup gives
    /// null, only the DataMonitor view is closed.
    /// </summary>
    public override void OnDestroy()
    {
      base.OnDestroy();

      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);

      LeaguesFeature leaguesFeature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;
      if (null != leaguesFeature)
      {
        leaguesFeature.OnNewLeagueStatus.Remove(OnNewLeagueUserStatus);
        leaguesFeature.GetBucketLeaderboard().OnScoreChanged.Remove(OnBucketLeaderboardChanged);
        leaguesFeature.GetCurrentUserLeaguesInfo().OnScoreUpdateForSignificantIntervalEvent.Remove(OnBucketLeaderboardChanged);
      }

      DataMonitor.Instance.CloseView(LeaguesFeature.PrefabName);
    }

    /// <summary>
    /// Emptying the name lets the next status event load a view even when its prefab matches the
    /// destroyed one.
    /// </summary>
    public void ClearView()
    {
      currentViewPrefabName = string.Empty;

      if (null != currentView)
      {
        Destroy(currentView);
      }
    }

    /// <summary>
    /// Passes the same object back to OnViewLoaded, which does not destroy it because it equals
    /// currentView; it is only re-parented, reset and initialized again.
    /// </summary>
    public void Refresh()
    {
      currentViewPrefabName = string.Empty;

      OnViewLoaded(currentView);
    }

    private void LeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      // Removed first so the callback acts once; what follows depends on whether the feature casts
      // to LeaguesFeature.
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, LeaguesFeatureInitialized);

      LeaguesFeature leaguesFeature = genericFeature as LeaguesFeature;

      loadingSpinnerRoot.SetActive(false);

      if (null != leaguesFeature)
      {
        // The current status and rank are applied right away, before subscribing, so the popup
        // shows data even if no event fires later.
        OnNewLeagueUserStatus(leaguesFeature.LeagueUserStatus);
        OnBucketLeaderboardChanged();
        leagueRewardsRoot.SetActive(true);

        leaguesFeature.OnNewLeagueStatus.For(OnNewLeagueUserStatus);
        leaguesFeature.GetBucketLeaderboard(true).OnScoreChanged.For(OnBucketLeaderboardChanged);
        leaguesFeature.GetCurrentUserLeaguesInfo().OnScoreUpdateForSignificantIntervalEvent.For(OnBucketLeaderboardChanged);
      }
      else
      {
        // Without the feature the rewards area is hidden and the label shows the localized
        // not-available text.
        leagueRewardsRoot.SetActive(false);
        leaguePointsLabel.text = LocalizationManager.Instance.GetLocalizedText("leagues.leaguepoints.na");
      }
    }

    private void OnNewLeagueUserStatus(LeaguesFeature.UserStatus userStatus)
    {
      LeagueUserStatusToView statusToView = null;

      foreach (LeagueUserStatusToView status in views)
      {
        if (status.userStatus == userStatus)
        {
          statusToView = status;

          break;
        }
      }

      if (null != statusToView)
      {
        // If the prefab is the one already shown, nothing is reloaded, so repeated events for one
        // status keep the existing view.
        if (statusToView.prefabName != currentViewPrefabName)
        {
          currentViewPrefabName = statusToView.prefabName;

          GameObject viewPrefab = PrefabManager.CreateAndCachePrefab(currentViewPrefabName);

          // Assigning transform.parent keeps the world position, so scale and local position are
          // reset afterwards to sit the view at viewRoot's origin.
          viewPrefab.transform.parent = viewRoot;

          viewPrefab.transform.localScale = Vector3.one;
          viewPrefab.transform.localPosition = Vector3.zero;

          OnViewLoaded(viewPrefab);
        }
      }
    }

    private void OnBucketLeaderboardChanged()
    {
      LeaguesFeature leaguesFeature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;

      if (leaguesFeature != null)
      {
        // Rank + 1 is added before the string join because C# evaluates left to right, so a Rank
        // of 4 in a bucket of Size 30 gives "5-30".
        string rank = leaguesFeature.GetBucketLeaderboard().UserInfo.Rank + 1 + "-" + leaguesFeature.GetBucketLeaderboard().Bucket.Size;

        leaguePointsLabel.text = LocalizationManager.Instance.GetLocalizedText("leagues.leaguepoints.counterpart", rank, string.Empty);
      }
    }

    private void OnViewLoaded(GameObject view)
    {
      if (null != view)
      {
        // The old view is destroyed only when a different object replaces it, which is what lets
        // Refresh pass the current view back in.
        if (null != currentView && currentView != view)
        {
          Destroy(currentView);
        }

        currentView = view;

        GameObject viewCopy = view;

        viewCopy.transform.parent = viewRoot;

        viewCopy.transform.localScale = Vector3.one;
        viewCopy.transform.localPosition = Vector3.zero;

        BaseLeaguesView leaguesView = viewCopy.GetComponent<BaseLeaguesView>();
        // A view without a BaseLeaguesView is still placed and shown but gets no container and no
        // initialization.
        if (null != leaguesView)
        {
          leaguesView.SetContainer(this);
          leaguesView.Initialize();
        }

        // This also hides the spinner for every view loaded after the first.
        loadingSpinnerRoot.SetActive(false);
      }
    }

    /// <summary>
    /// Router handler for the rewards destination: reaching it closes this popup.
    /// </summary>
    private void OnRewardsPopup(string destination, object data)
    {
      Dismiss();
    }

    /// <summary>
    /// Goes to the popup of the name in this one's place: the handler runs when the router reaches it.
    /// </summary>
    private void HandleClosePopup(NavigateDestination handler, string popupName)
    {
      // The handler is registered before navigating, so it is known when NavigateTo runs.
      Service.Get<INavigationController>().AddDestination(popupName, handler);
      Service.Get<INavigationController>().NavigateTo(popupName, null);
    }

    public void RewardsButtonPressed()
    {
      HandleClosePopup(OnRewardsPopup, LeaguesContainerPopup.RewardsPopupName);
    }
  }
}
