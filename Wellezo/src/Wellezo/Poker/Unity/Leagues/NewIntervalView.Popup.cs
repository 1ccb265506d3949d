using System.Collections;
using UnityEngine;

namespace Wellezo.Poker.Unity.Leagues
{
  public partial class NewIntervalView
  {
    /// <summary>
    /// The leagues popup is at hand: the flow begins with the interval that ended, once the view has started (and
    /// so has the intervals' stats).
    /// </summary>
    private void OnPopupRequested(GameObject popupPrefab)
    {
      StartCoroutine(SetupOldIntervalDisplayOnceStarted());
    }

    private IEnumerator SetupOldIntervalDisplayOnceStarted()
    {
      yield return null;
      SetupOldIntervalDisplay();
    }
  }
}
