/*
 * A low-priority casino feature that sends a post-auth config request and reports each stage to
 * ZTrack under the "post_auth" counter. Init logs a check start and then updates the feature
 * through its request, which GetRequest builds. HandleSuccess and HandleFailure each log their
 * class and finish initialization, with true or false respectively. Every response passes
 * validation.
 */
using Wellezo.Casino.Config;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Performance;
using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Casino.Unity.Assets;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.Config
{
  [CasinoFeature(Name, Wellezo.Casino.FeatureFramework.Priority.Low)]
  public class PostAuthAppConfig : AjaxFeature
  {
    #region constants
    public const string Name = "PostAuthAppConfig";
    private const string ManifestKey = "manifest";
    // Tracking keys
    private const string ZTrackCounter = "post_auth";
    /// <summary>
    /// Passed as the kingdom of every counter this feature appends.
    /// </summary>
    private const string ZTrackKingdown = "new_assets";
    private const string ZTrackClassStart = "start";
    private const string ZTrackClassFail = "fail";
    private const string ZTrackClassSuccess = "success";
    private const string ZtrackPhylumCheck = "check";
    private const string ZtrackPhylumDownload = "download";
    #endregion

    #region fields
    private ManualMarker postAuthManifestLoadMarker;
    #endregion

    #region AjaxFeature implementation
    protected override void Init()
    {
      // The start is logged before the request goes out, so it is counted even when the request
      // later fails.
      ProcessZtrack(ZtrackPhylumCheck, ZTrackClassStart, null);
      UpdateFeatureWithRequest();
    }

    protected override AjaxRequest GetRequest()
    {
      return new PostAuthAppConfigRequest();
    }

    protected override bool ValidateResponse(AjaxResponse response)
    {
      // Any response is accepted as valid.
      return true;
    }

    protected override void HandleFailure(AjaxResponse response)
    {
      // The response code fills the counter's value slot, so failures can be told apart by code.
      ProcessZtrack(ZtrackPhylumCheck, ZTrackClassFail, null, null, response.code.ToString());
      FinishInitialization(false);
    }

    /// <summary>
    /// No new asset bundles to load here (they are engine assets): the config is ready with its response.
    /// </summary>
    protected override void HandleSuccess(AjaxResponse response)
    {
      ProcessZtrack(ZtrackPhylumCheck, ZTrackClassSuccess, null);
      FinishInitialization(true);
    }

    private void TrackResponseTime(AjaxResponse response)
    {
    }
    #endregion

    #region AssetBundle callbacks
    public void OnManifestLoaded(AssetManager.BundleStatusCode bundleStatus, CasinoAssetBundle loadedBundle)
    {
    }
    #endregion
  

    #region ZTrack
    private void ProcessZtrack(string zPhylum, string zClass, string zFamily, string zGenus = null, string zValue = null, string zMilestone = null)
    {
      // The wrapper takes its arguments in a different order than this method: counter, value,
      // kingdom, phylum, class, family, genus, milestone.
      ZTrackPhpWrapper.Instance.AppendCounter(ZTrackCounter, zValue, ZTrackKingdown, zPhylum, zClass, zFamily, zGenus, zMilestone);
    }
    #endregion
  }
}
