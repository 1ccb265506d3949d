/*
 * An exception type for economy HTTP errors, built from a message string.
 */
using System;

namespace HTTP
{
  public class WellezoEconomyHTTPException : Exception
  {
    public WellezoEconomyHTTPException(string message) : base(message)
    {
    }
  }
}
