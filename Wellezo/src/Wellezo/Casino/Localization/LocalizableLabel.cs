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
      if (this.label == null)
      {
        this.label = GetComponent<UILabel>();
      }

      this.label.text = LocalizationService.Get(this.key);
    }
  }
}
