using Wellezo.Casino.Localization;

namespace Wellezo.Casino.Localization
{
  /// <summary>
  /// This is the component responsible for updating a TextMesh when the locale changes.
  /// </summary>
  [UnityEngine.RequireComponent(typeof(UnityEngine.TextMesh))]
  public class LocalizableTextMesh : LocalizableUIElement
  {
    public UnityEngine.TextMesh textMesh;

    public override void Localize()
    {
      if (this.textMesh == null)
      {
        this.textMesh = GetComponent<UnityEngine.TextMesh>();
      }

      this.textMesh.text = LocalizationService.Get(this.key);
    }
  }
}
