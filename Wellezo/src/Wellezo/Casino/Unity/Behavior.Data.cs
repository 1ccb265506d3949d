namespace Wellezo.Casino.Unity
{
  public partial class Behavior
  {
    /// <summary>
    /// The shared data a behaviour asks for by type (e.g. the prefab loader): the instances the app sets in Service.
    /// </summary>
    protected static readonly DataMachine machine = new DataMachine();
  }

  public class DataMachine
  {
    public T GetData<T>()
    {
      return Service.Get<T>();
    }
  }
}
