/*
 * A cohort with a code and a name, both set only through the constructor.
 */
namespace Economy
{
  public class Cohort
  {
    private string code;
    private string name;
    
    private Cohort()
    {
    }
    
    public Cohort(string code, string name)
    {
    }
    
    public string Code { private set; get; }
    
    public string Name { private set; get; }
  }
}
