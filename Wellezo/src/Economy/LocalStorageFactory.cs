/*
 * A factory type that has only a public parameterless constructor.
 */
using Economy;

namespace Economy
{
  public class LocalStorageFactory
  {
    public LocalStorageFactory()
    {
    }
  }
}
