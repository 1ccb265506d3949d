using UnityEngine;

using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;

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

    public void OptInButtonPressed()
    {
    }

    private void OnOptInResponse(AjaxResponse response)
    {
    }

    private void OnDestroy()
    {
    }

    public void TrackLeaguesOptInStat(string genus)
    {
    }
  }
}
