/*
 * A LocalizeableResource with a UIAtlas target; its UpdateResource override does nothing with the
 * locale it is given.
 */
using UnityEngine;
using Wellezo.Casino.Unity.Assets;

namespace Wellezo.Casino.Unity.Localization
{
  public class LocalizeableAtlas : Wellezo.Casino.Unity.Localization.LocalizeableResource
  {
    public UIAtlas targetAtlas;

    protected override void UpdateResource(string locale)
    {
    }
  }
}
