/*
 * A currency identified by a code, with separate singular and plural display names.
 */
namespace Economy
{
  public class Currency
  {
    private string code;
    private string singularName;
    private string pluralName;
    
    public Currency()
    {
    }
    
    public Currency(string code, string singularName, string pluralName)
    {
      this.Code = code;
      this.SingularName = singularName;
      this.PluralName = pluralName;
    }
    
    public string Code { private set; get; }
    
    public string SingularName { private set; get; }
    
    /// <summary>
    /// Holds the plural form apart from the singular, so display code can pick one from the amount.
    /// </summary>
    public string PluralName { private set; get; }
  }
}
