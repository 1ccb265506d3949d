/*
 * View for a user who has opted out of leagues; its button asks the leagues feature to opt the
 * user back in.
 */
using UnityEngine;

using Wellezo.Casino;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.Features.Leagues;

namespace Wellezo.Poker.Unity.Leagues
{
  public class LeaguesOptedOutView : Behavior
  {
    public GameObject optInButton;

    private LoadingSpinner loadingSpinner;
    private bool isOptInRequestInFlight;

    public void Start()
    {
    }

    /// <summary>
    /// Opts the user back in, one request at a time.
    /// </summary>
    public void OptInButtonPressed()
    {
      LeaguesFeature leaguesFeature = CasinoApp.Instance.features.GetFeature(LeaguesFeature.PrefabName) as LeaguesFeature;

      if (null != leaguesFeature && !isOptInRequestInFlight)
      {
        // Set before the call, so a second press while the request is pending does nothing.
        isOptInRequestInFlight = true;

        leaguesFeature.OptInOut(true, OnOptInResponse);
      }
    }

    private void OnOptInResponse(AjaxResponse response)
    {
      // Cleared on any response, successful or not, so the user can press again.
      isOptInRequestInFlight = false;
    }

    private void OnDestroy()
    {
    }

    public void TrackLeaguesOptInStat(string genus)
    {
    }
  }
}
