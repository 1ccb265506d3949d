using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Casino.Unity.Assets;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.Config
{
  // A configuration for the app that loads prior to authorization and
  // performs a listed set of actions
  [CasinoFeature(Name, Wellezo.Casino.FeatureFramework.Priority.Low)]
  public class PreAuthAppConfig : AjaxFeature
  {
    #region constants
    public const string Name = "PreAuthAppConfig";
    private const string ManifestKey = "manifest";
    private const string FacebookPermissionKey = "FacebookPermissions";
    // Tracking keys
    private const string ZTrackCounter = "pre_auth";
    private const string ZTrackKingdown = "local_assets";
    private const string ZTrackPhylum = "load";
    private const string ZTrackClassStart = "start";
    private const string ZTrackClassFail = "fail";
    private const string ZTrackClassSuccess = "success";
    private const string Action = "preAuthAppConfig";
    #endregion

    #region AjaxFeature implementation
    protected override AjaxRequest GetRequest()
    {
      ProcessZtrack(ZTrackClassStart, null);
      return new AjaxActionRequest(Action);
    }

    protected override bool ValidateResponse(AjaxResponse response)
    {
      return true;
    }

    protected override void HandleFailure(AjaxResponse response)
    {
      ProcessZtrack(ZTrackClassFail, null, null, response.code.ToString());
      FinishInitialization(false);
    }

    /// <summary>
    /// The config holds no bundle manifest to load here (the asset bundles are engine assets), so it is
    /// ready once the response is in.
    /// </summary>
    protected override void HandleSuccess(AjaxResponse response)
    {
      ProcessZtrack(ZTrackClassSuccess, null);
      FinishInitialization(true);
    }
    #endregion

    #region implementation
    private void InitFacebookPermissions(AjaxResponse response)
    {
    }
    #endregion

    #region AssetBundle callbacks
    public void OnManifestLoaded(AssetManager.BundleStatusCode bundleStatus, CasinoAssetBundle loadedBundle)
    {
    }
    #endregion

    #region ZTrack
    private void ProcessZtrack(string zClass, string zFamily, string zGenus = null, string zValue = null, string zMilestone = null)
    {
      ZTrackPhpWrapper.Instance.AppendCounter(ZTrackCounter, zValue, ZTrackKingdown, ZTrackPhylum, zClass, zFamily, zGenus, zMilestone);
    }
    #endregion
  }
}
