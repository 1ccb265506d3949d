using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Framework.Lib.Tracking;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Casino;
using PrefabManager = Wellezo.Casino.Unity.UnityPrefabLoader;

namespace Wellezo.Poker.Unity.Leagues
{
  public class LeaguesButton : Behavior
  {
    public const string CreateLeagueboardDestination = "LeaguesCreateLeagueboard";
    public const string LeagueboardPrefabName = "LeagueboardContainer";
    public const string EndOfSeasonPopupName = "LeaguesEOSContainer";
    public const string HaveShownButtonStorageKey = "leagues.haveShownButton";
    private const string DisplayRootGameobject = "01Leagues";
    private const string ParentUiGridGameObject = "BottomLeftGrid";

    public GameObject displayRoot;
    public GameObject endOfWeekEffectsRoot;
    public GameObject endOfSeasonEffectsRoot;
    public UILabel rankChangeLabel;
    private GameObject activeLeaguesboard;
    public UIGrid parentGrid;

    private void Start()
    {
    }

    private void OnDestroy()
    {
    }

    private void LeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
    }

    private void BucketLeaderboardChanged()
    {
    }

    private void OnUserStatusChanged(LeaguesFeature.UserStatus newStatus)
    {
    }

    private void OnCreateLeagueboard(string destination, object data)
    {
    }

    private void UpdateEffects()
    {
    }

    private void DisableEffects()
    {
    }

    private void SetUpGridElements()
    {
    }

    private void SetActive(bool show)
    {
    }

    private void OnLeaguesboardLoaded(GameObject leaguesboard)
    {
    }
  }

  [RequireComponent(typeof(UIToggle))]
  public class LeaguesOptInOut : Behavior
  {
    public UIToggle toggle;

    private bool resettingToggleState;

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
      UpdateOptInOut();

      toggle.onChange.Add(new EventDelegate(OnToggleChange));
    }

    private void OnToggleChange()
    {
      if (false == resettingToggleState)
      {
        GameObject notificationPrefab = PrefabManager.CreateAndCachePrefab("Leagues_Notifications_LTP");

        OnNotificationPopupLoaded(notificationPrefab);
      }
    }

    private void OnNotificationPopupLoaded(GameObject popupObj)
    {
      popupObj.transform.parent = Scene.Instance.Container.transform;
      popupObj.transform.localScale = Vector3.one;
      popupObj.transform.localPosition = Vector3.zero;

      GameObject notification = popupObj.transform.FindChild("Notification").gameObject;

      LeagueableToggleNotificationRenderer notificationRenderer = notification.GetComponent<LeagueableToggleNotificationRenderer>();
      notificationRenderer.disableButtonHandler = CloseButtonClicked;
      notificationRenderer.enableButtonHandler = ConfirmationButtonClicked;
      notificationRenderer.cancelButtonHandler = CancelButtonClicked;
      notificationRenderer.closeButtonHandler = CloseButtonClicked;
      notificationRenderer.showEnableState = toggle.value;
    }

    private void CloseButtonClicked()
    {
      Destroy(transform.parent.gameObject);

      ResetToggleChange();
    }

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
      resettingToggleState = true;

      toggle.value = !toggle.value;

      resettingToggleState = false;
    }

    public void TrackLeaguesOptOutStat(string kingdom, string phylum)
    {
      StatsManager.Instance.LogCount(StatsConfigUnity.LeaguesBoard, kingdom, string.Empty, phylum, string.Empty, StatsConfigUnity.ClickFamily, StatsConfigUnity.SettingsLeaguesOptOut, null);
    }
  }
}
