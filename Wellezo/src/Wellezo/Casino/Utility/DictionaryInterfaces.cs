/*
 * Contracts for a container of components keyed by the string that GetComponentId returns, with
 * Add, Set, Get and removal by component or by id, and an interface that exports an object as a
 * string-keyed dictionary.
 */
using System.Collections.Generic;

namespace Wellezo.Casino.Utility
{
    public interface IDictionaryContainer
    {
        void Add(IDictionaryComponent component);
        void Set(IDictionaryComponent component);
        void Remove(IDictionaryComponent component);
        void Remove(string componentId);
        IDictionaryComponent Get(string componentId);
    }
    
    public interface IDictionaryComponent
    {
        string GetComponentId();
    }

    public interface IJsonSerializable
    {
        IDictionary<string, object> ToDictionary();
    }
}
