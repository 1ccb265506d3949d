/*
 * A LocalizeableResource with a UISprite target; its UpdateResource override ignores the locale.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity.Localization
{
  public class LocalizeableSprite : Wellezo.Casino.Unity.Localization.LocalizeableResource
  {
    public UISprite targetSprite;

    protected override void UpdateResource(string locale)
    {
    }
  }
}
