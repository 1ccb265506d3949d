using Wellezo.Casino.Utility;

namespace Wellezo.Casino.FeatureFramework
{
    public abstract partial class Feature
    {
        /// <summary>
        /// The client configuration of a feature category: the levers named after it (the category and its
        /// "category_..." levers).
        /// </summary>
        protected CheckableDictionary GetCategoryConfigFromFeatureClientData(string category)
        {
            return new CheckableDictionary(CasinoApp.Instance.levers.GetLeversStartingWithPrefix(category));
        }
    }
}
