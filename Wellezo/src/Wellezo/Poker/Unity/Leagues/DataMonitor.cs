using System.Collections.Generic;

namespace Wellezo.Poker.Unity.Leagues
{
  /// <summary>
  /// Which leagues views are open, by name (a view without a name counts under the empty one): a view opens it when
  /// it starts and closes it when it goes.
  /// </summary>
  public class DataMonitor
  {
    private static DataMonitor instance;

    private readonly Dictionary<string, int> openViews = new Dictionary<string, int>();

    public static DataMonitor Instance
    {
      get { return instance ?? (instance = new DataMonitor()); }
    }

    public void OpenView(string viewName = "")
    {
      int count;
      openViews.TryGetValue(viewName, out count);
      openViews[viewName] = count + 1;
    }

    public void CloseView(string viewName = "")
    {
      int count;
      if (openViews.TryGetValue(viewName, out count) && count > 1)
      {
        openViews[viewName] = count - 1;
      }
      else
      {
        openViews.Remove(viewName);
      }
    }
  }
}
