using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DataBinding
{
    /// <summary>
    /// The purpose of this interface is to allow a data binding name to update multiple properties or views of an object
    /// that implements this interface.
    /// 
    /// This is done because all screen specific copy texts show up as static by default, which means the screen specific data bindings
    /// must be translated to the game before being sent to the screen controlled by GUI Manager. So this provides a delegate implementation pattern
    /// so those screens can decide what what views to update when a particular data binding name is specified.
    /// </summary>
    public interface IDictionaryDataBindingUpdater
    {
        /// <summary>
        /// This function is a callback that is used so that a single data binding url or file can 
        /// update several different properties or views of a controlling class that can be complex to update quickly.
        /// </summary>
        /// <param name="dictionary"> The new values associated with the dictionary.</param>
        void UpdateFromDictionary (CheckableDictionary dictionary);
    }
}
