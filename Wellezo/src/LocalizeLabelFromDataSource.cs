using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Localization;
using Wellezo.Casino.Utility;

/// <summary>
/// Old method of localizing a label from a datasource. Does NOT automatically reset
/// on locale change.
/// 
/// Inspector configurable properties:
///   source: Drag a source component onto this property to specify which data source 'type' to access
///   key: The dictionary key of the label to fill
/// </summary>
[RequireComponent(typeof(UILabel))]
public class LocalizeLabelFromDataSource : Behavior
{
  public Behavior source;

  public string key;

  private UILabel label;

  void Start()
  {
    this.label = GetComponent<UILabel>();
    Localize();
  }

  private void Localize()
  {
    this.label.text = ((ILocalizeDataSource)this.source).GetLocalizedTextFromKey(this.key);
  }
}
