/*
 * Declares a callback that takes no arguments and returns nothing.
 */
namespace Wellezo.Casino.Utility
{
    public delegate void InvocationHandler();
}
