using UnityEngine;
using Wellezo.Casino.Localization;

namespace Wellezo.Casino.Localization
{
  /// <summary>
  /// This is the component responsible for updating a UILabel when the locale changes.
  /// </summary>
  [RequireComponent(typeof(UILabel))]
  public class LocalizableLabel : LocalizableUIElement
  {
    protected UILabel label;

    public override void Localize()
    {
    }
  }
}
