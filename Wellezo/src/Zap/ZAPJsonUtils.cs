/*
 * Declares an empty public class with no members in the Zap namespace.
 */
using UnityEngine;

namespace Zap
{
public class ZAPJsonUtils
{
}
}
