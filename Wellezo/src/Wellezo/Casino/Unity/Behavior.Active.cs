namespace Wellezo.Casino.Unity
{
  /// <summary>
  /// Shows or hides this behaviour's object.
  /// </summary>
  public partial class Behavior
  {
    public bool isActive
    {
      get { return gameObject.activeSelf; }
      set { gameObject.SetActive(value); }
    }

    public void SetActive(bool active)
    {
      gameObject.SetActive(active);
    }
  }
}
