/*
 * A serializable pair of a language and a resource string, both empty by default rather than null.
 */
using System;
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Localization;

namespace Wellezo.Casino.Unity.Localization
{
  [Serializable]
  public class LocalizedResource
  {
    public string language = string.Empty;
    public string resource = string.Empty;
  }
}
