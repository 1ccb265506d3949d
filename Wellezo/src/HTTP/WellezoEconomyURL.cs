/*
 * Holds a single static string of characters, shared by all instances of the URL type.
 */
namespace HTTP
{
  public class WellezoEconomyURL
  {
    private static string safeChars = null;
    
    public WellezoEconomyURL()
    {
    }
  }
}
