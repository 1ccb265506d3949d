using UnityEngine;

namespace Wellezo.Poker.Unity.Leagues
{
  public partial class NewIntervalView
  {
    /// <summary>
    /// The leagues popup is at hand: the flow begins with the interval that ended.
    /// </summary>
    private void OnPopupRequested(GameObject popupPrefab)
    {
      SetupOldIntervalDisplay();
    }
  }
}
