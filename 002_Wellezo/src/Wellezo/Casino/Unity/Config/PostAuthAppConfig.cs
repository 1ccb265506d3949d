using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Performance;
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
    }

    protected override void HandleFailure(AjaxResponse response)
    {
    }

    protected override void HandleSuccess(AjaxResponse response)
    {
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
    }
    #endregion
  }
}
