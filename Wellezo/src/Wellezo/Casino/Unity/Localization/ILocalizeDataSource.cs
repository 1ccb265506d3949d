using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Casino.Unity.Localization;

namespace Wellezo.Casino.Unity.Localization
{
    public interface ILocalizeDataSource 
    {
        /// <summary>
        /// This function allows the data source to return localized text out of itself by using a matching key.
        /// </summary>
        /// <param name="key">the key to use to match and return the correct translation</param>
        /// <returns>the translation for the key</returns>
        string GetLocalizedTextFromKey(string key);
    }
}
