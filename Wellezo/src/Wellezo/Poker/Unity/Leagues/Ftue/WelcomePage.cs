/*
 * First leagues FTUE page. Once the leagues feature loads, it requests two prize preview assets,
 * putting the grand prize texture on one UITexture and the sweepstakes prize texture on every
 * normal prize UITexture, and it logs the FTUE page-one stat. Start also replaces the logo's atlas
 * with a shared atlas built from the same texture.
 */
using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Framework.Lib.Tracking;
using Wellezo.Poker.Features.Leagues;
using AssetData = Wellezo.Casino.Unity.UnityPrefabLoader;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.Leagues.Ftue
{
  public class WelcomePage : Behavior
  {
    public UITexture grandPrizeTexture;
    public UITexture[] normalPrizeTextures;
    [SerializeField]
    private UISprite leaguesLogo;
    public UILabel finePrintLabel;

    private int prizeImagesLoaded;

    private void Start()
    {
      CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);

      if (null != leaguesLogo.atlas)
      {
        Texture texture = leaguesLogo.atlas.texture;
        leaguesLogo.atlas = null;
        leaguesLogo.atlas = NGUIExt.CreateSharedAtlas(texture);
      }
    }

    private void OnDestroy()
    {
      CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
    }

    //This is called when the Leagues feature finishes loading.
    private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
    {
      LeaguesFeature leaguesFeature = genericFeature as LeaguesFeature;

      if (null != leaguesFeature)
      {
        // The two requests are independent; each callback fills its own textures whenever its
        // asset arrives.
        machine.GetData<AssetData>().Request(leaguesFeature.PrizePreviewAssetPath1, GrandPrizeLoaded);
        machine.GetData<AssetData>().Request(leaguesFeature.PrizePreviewAssetPath2, SweepstakesPrizeLoaded);
      }

      // Logged on every callback, even when no LeaguesFeature was delivered.
      TrackFtueStat();
    }

    private void GrandPrizeLoaded(string assetPath, UnityEngine.Object asset)
    {
      // An asset that is not a Texture sets the texture to null.
      grandPrizeTexture.mainTexture = asset as Texture;
      prizeImagesLoaded++;
    }

    private void SweepstakesPrizeLoaded(string assetPath, UnityEngine.Object asset)
    {
      foreach (UITexture texture in normalPrizeTextures)
      {
        // Every normal prize slot shows the same image.
        texture.mainTexture = asset as Texture;
      }

      prizeImagesLoaded++;
    }

    private void TrackFtueStat()
    {
      StatsManager.Instance.LogCount(StatsConfigUnity.LeaguesBoard, StatsConfigUnity.LeaguesLeaderboardKingdom, string.Empty, StatsConfigUnity.EosFtuePhylum, string.Empty, StatsConfigUnity.ClickFamily, StatsConfigUnity.EosFtuePageOne,
          null);
    }
  }
}
