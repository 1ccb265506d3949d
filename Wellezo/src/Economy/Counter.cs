/*
 * A named int counter value, built with a name, a value and a date.
 */
using System;

namespace Economy
{
  public class Counter
  {
    private string name;
    private int val;
    
    public Counter()
    {
    }
    
    public Counter(string name, int val, DateTime date)
    {
    }
  }
}
